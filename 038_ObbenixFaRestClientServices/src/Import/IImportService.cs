/*
 * Declares three overloads that import from a Stream and return a Guid. Each adds inputs: a dbId,
 * then a target tenant and a mandalink flag.
 */
namespace Obbenix.Fa.Rest.Client.Services.Import;

public interface IImportService
{
    Task<Guid> Import(Stream stream, CancellationToken cancellationToken = default);
    
    Task<Guid> Import(Stream stream, string dbId, CancellationToken cancellationToken = default);
    
    Task<Guid> Import(Stream stream, string dbId, Guid? targetTenantId, bool mandalink, CancellationToken cancellationToken = default);
}
