/*
 * Contract for enqueueing a tenant together with a caller-supplied dedupKey string.
 */
namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

public interface ITenantSyncPostingQueue
{
    Task Enqueue(Guid tenantId, string dedupKey, CancellationToken cancellationToken = default);
}
