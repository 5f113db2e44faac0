/*
 * Global work queue contract: enqueue an action under a dedup key and report whether it was
 * enqueued, coalesced or rejected because the mailbox is full.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

public enum EnqueueResult { Enqueued, Coalesced, MailboxFull }

public interface IGlobalWorkQueue
{
    ValueTask<EnqueueResult> EnqueueAsync(
        string dedupKey,
        Func<CancellationToken, Task> action,
        CancellationToken ct = default);
}
