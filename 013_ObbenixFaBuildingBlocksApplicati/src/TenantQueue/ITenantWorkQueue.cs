/*
 * Per-tenant work queue: enqueue deduplicated actions with an optional follow-up action, and
 * cancel a tenant's work.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

public interface ITenantWorkQueue
{
    ValueTask<EnqueueResult> EnqueueAsync(
        Guid tenantId,
        string dedupKey,
        Func<CancellationToken, Task> action,
        CancellationToken ct,
        Func<CancellationToken, Task>? postAction = null);

    bool CancelTenant(Guid tenantId);
}
