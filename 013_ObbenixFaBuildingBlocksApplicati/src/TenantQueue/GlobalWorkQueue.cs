/*
 * Puts global work on the tenant work queue under the fixed Const.GlobalId, passing null as the
 * last argument, so it is queued like tenant work.
 */
using System;
using System.Threading.Tasks;

namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

internal class GlobalWorkQueue(ITenantWorkQueue tenantWorkQueue) : IGlobalWorkQueue
{
    private ITenantWorkQueue _tenantWorkQueue = tenantWorkQueue;
    public ValueTask<EnqueueResult> EnqueueAsync(
        string dedupKey,
        Func<CancellationToken, Task> action,
        CancellationToken ct = default)
    => _tenantWorkQueue.EnqueueAsync(
        Const.GlobalId,
        dedupKey,
        action,
        ct,
        null);
}
