/*
 * Contract for synchronizing the postings of one tenant, returning a boolean result.
 */
namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

public interface IPostingSynchronizer
{
    Task<bool> SynchronizeTenant(Guid tenantId, CancellationToken cancellationToken);
}
