/*
 * Asynchronously supplies the master database identifier as a Guid, with optional cancellation.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

public interface IMasterDbIdProvider
{
	public Task<Guid> GetMasterDbIdAsync(CancellationToken cancellationToken = default);
}
