/*
 * Per-tenant mailbox wrapping a bounded single-reader channel of work items, with lock-guarded key
 * sets so a dedup key is queued at most once. A key stays in the dedup set from TryAdd until
 * RemoveDedup, and adding it again in that time is coalesced. If BeginRun has marked the key
 * running, the coalesced add flags a rerun, and RequeueIfRerunPending then queues the item once
 * more. A counter backs IsEmpty, and the token source lets the whole mailbox be cancelled.
 */
using System.Threading.Channels;

namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

internal sealed record TenantWorkItem(
    string DedupKey,
    Func<CancellationToken, Task> Action,
    Func<CancellationToken, Task>? PostActionCallback = null);

internal sealed class TenantMailbox
{
    public Guid TenantId { get; }
    public ChannelReader<TenantWorkItem> Reader => _channel.Reader;

    public CancellationToken CancellationToken => CancellationTokenSource.Token;

    public bool IsEmpty => Volatile.Read(ref _queuedCount) == 0;

    internal int ReadyFlag;

    private readonly Channel<TenantWorkItem> _channel;
    private readonly HashSet<string> _dedup = new(StringComparer.Ordinal);
    private readonly HashSet<string> _running = new(StringComparer.Ordinal);
    private readonly HashSet<string> _rerunPending = new(StringComparer.Ordinal);
    private readonly object _lock = new();
    private CancellationTokenSource CancellationTokenSource { get; } = new CancellationTokenSource();
    private int _queuedCount;

    public TenantMailbox(Guid tenantId, int capacity)
    {
        TenantId = tenantId;
        _channel = Channel.CreateBounded<TenantWorkItem>(
            new BoundedChannelOptions(capacity)
            {
                FullMode = BoundedChannelFullMode.Wait,
                SingleReader = true,
                SingleWriter = false
            });
    }

    public EnqueueResult TryAdd(TenantWorkItem item)
    {
        lock (_lock)
        {
            if (_dedup.Contains(item.DedupKey))
            {
                if (_running.Contains(item.DedupKey))
                    _rerunPending.Add(item.DedupKey);

                return EnqueueResult.Coalesced;
            }

            _dedup.Add(item.DedupKey);
            // TryWrite fails at once when the channel is full, whatever FullMode says; the key is
            // then taken out of the dedup set again so a later add is not wrongly coalesced.
            if (_channel.Writer.TryWrite(item))
            {
                Interlocked.Increment(ref _queuedCount);
                return EnqueueResult.Enqueued;
            }

            _dedup.Remove(item.DedupKey);
            return EnqueueResult.MailboxFull;
        }
    }

    public void RemoveDedup(string key)
    {
        lock (_lock)
        {
            _running.Remove(key);
            _dedup.Remove(key);
        }
    }

    public void BeginRun(string key)
    {
        lock (_lock) _running.Add(key);
    }

    public bool RequeueIfRerunPending(TenantWorkItem item)
    {
        lock (_lock)
        {
            // Removing the flag first means one rerun is queued however many duplicates arrived
            // while the key ran; if the key is already queued again, nothing more is added.
            if (!_rerunPending.Remove(item.DedupKey)) return false;

            if (_dedup.Contains(item.DedupKey)) return false;

            _dedup.Add(item.DedupKey);
            if (_channel.Writer.TryWrite(item))
            {
                Interlocked.Increment(ref _queuedCount);
                return true;
            }

            _dedup.Remove(item.DedupKey);
            return false;
        }
    }

    public void DecrementCount() => Interlocked.Decrement(ref _queuedCount);

    public void Cancel() => CancellationTokenSource.Cancel();
}
