/*
 * Declares export of a tenant's data as a Stream, with an overload that adds an optional mandalink
 * cut-off date.
 */
namespace Obbenix.Fa.Rest.Client.Services.Import;

public interface IExportService
{
    Task<Stream> Export(Guid tenantId, CancellationToken cancellationToken = default);
    
    Task<Stream> Export(Guid tenantId, DateTime? mandalinkDateUntil, CancellationToken cancellationToken = default);
}
