/*
 * Runs queued work per tenant in the background. EnqueueAsync adds an item to the tenant's mailbox
 * and writes the tenant id to a shared ready channel. It writes the id only when it switches the
 * mailbox's ReadyFlag from 0 to 1, so repeated enqueues do not add extra entries. ExecuteAsync
 * reads ids and starts one slice per id, each running a single item. A semaphore limits how many
 * slices run at once. A slice puts its tenant back at the end of the channel when work remains, so
 * tenants take turns, and it clears the flag on the other exit paths it handles.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

/// <summary>Host-wide tenant work scheduler. Per-tenant serialisation + cross-tenant fairness via ready-tenants channel.</summary>
internal sealed class TenantWorkScheduler : BackgroundService, ITenantWorkQueue
{
    private readonly ILogger _logger;
    private readonly TenantWorkQueueOptions _options;
    /// <summary>
    /// Ids of tenants with pending work. The channel holds up to ReadyTenantsQueueCapacity ids and
    /// makes writers wait when full.
    /// </summary>
    private readonly Channel<Guid> _readyTenants;
    /// <summary>
    /// Math.Max keeps at least one slot, so a zero or negative MaxParallelTenants cannot stall the
    /// loop.
    /// </summary>
    private readonly SemaphoreSlim _parallelTenants;
    /// <summary>
    /// One mailbox per tenant, created on first enqueue and removed by CancelTenant.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, TenantMailbox> _mailboxes = new();

    public TenantWorkScheduler(ILogger logger, IOptions<TenantWorkQueueOptions> options)
    {
        _logger = logger;
        _options = options.Value;
        _readyTenants = Channel.CreateBounded<Guid>(new BoundedChannelOptions(_options.ReadyTenantsQueueCapacity)
        {
            FullMode = BoundedChannelFullMode.Wait,
            SingleReader = false,
            SingleWriter = false,
        });
        _parallelTenants = new SemaphoreSlim(Math.Max(1, _options.MaxParallelTenants));
    }

    public async ValueTask<EnqueueResult> EnqueueAsync(
        Guid tenantId,
        string dedupKey,
        Func<CancellationToken, Task> action,
        CancellationToken ct,
        Func<CancellationToken, Task>? postAction = null)
    {
        if (tenantId == Guid.Empty)
        {
            throw new ArgumentException("tenantId must be non-empty.", nameof(tenantId));
        }

        if (string.IsNullOrWhiteSpace(dedupKey))
        {
            throw new ArgumentException("dedupKey must be non-empty.", nameof(dedupKey));
        }

        ArgumentNullException.ThrowIfNull(action);

        var mailbox = _mailboxes.GetOrAdd(tenantId, id => new TenantMailbox(id, _options.PerTenantQueueCapacity));
        var item = new TenantWorkItem(dedupKey, action, postAction);
        var result = mailbox.TryAdd(item);

        // Only a result of Enqueued can schedule the tenant. Of several concurrent enqueues, only
        // the caller that wins the 0-to-1 exchange writes the id.
        if (result == EnqueueResult.Enqueued
            && Interlocked.CompareExchange(ref mailbox.ReadyFlag, 1, 0) == 0)
        {
            try
            {
                // WriteAsync waits while the channel is full, so enqueueing can block until the
                // scheduler drains ids or ct is cancelled.
                await _readyTenants.Writer.WriteAsync(tenantId, ct).ConfigureAwait(false);
            }
            catch
            {
                // Writing the tenant to the ready channel failed — release the ready flag and rethrow.
                Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
                // The item stays in the mailbox after this failure and waits until a later enqueue
                // schedules the tenant.
                throw;
            }
        }

        return result;
    }

    public bool CancelTenant(Guid tenantId)
    {
        // With the mailbox removed, an id still in the ready channel finds nothing and its slice
        // returns at once.
        if (!_mailboxes.TryRemove(tenantId, out var mailbox))
        {
            return false;
        }

        mailbox.Cancel();
        return true;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        _logger.LogInformation("TenantWorkScheduler started; MaxParallelTenants={Max}", _options.MaxParallelTenants);
        var inflight = new List<Task>();
        while (!stoppingToken.IsCancellationRequested)
        {
            Guid tenantId;
            try
            {
                // Cancellation of stoppingToken or a closed channel ends the loop.
                tenantId = await _readyTenants.Reader.ReadAsync(stoppingToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                break;
            }
            catch (ChannelClosedException)
            {
                break;
            }

            // The slot is taken before the slice starts, so the loop waits here while all slots
            // are busy. Cancellation here throws out of ExecuteAsync.
            await _parallelTenants.WaitAsync(stoppingToken).ConfigureAwait(false);
            // The continuation releases the slot when the slice task ends, whether it completed or
            // faulted.
            var task = ProcessTenantSliceAsync(tenantId, stoppingToken)
                .ContinueWith(_ => _parallelTenants.Release(), stoppingToken);
            inflight.Add(task);
            // Finished tasks are pruned each turn, so the list keeps only slices that may still be
            // running.
            inflight.RemoveAll(t => t.IsCompleted);
        }

        // Running slices are awaited only when the loop ended because the channel closed, not when
        // stopping was requested.
        if (!stoppingToken.IsCancellationRequested)
        {
            await Task.WhenAll(inflight).ConfigureAwait(false);
        }

        _logger.LogInformation("TenantWorkScheduler stopped.");
    }

    private async Task ProcessTenantSliceAsync(Guid tenantId, CancellationToken ct)
    {
        if (!_mailboxes.TryGetValue(tenantId, out var mailbox))
        {
            return;
        }

        // Either host shutdown or the mailbox's own token cancels the wait, the action and the
        // post action.
        var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, mailbox.CancellationToken);
        var linkedToken = linkedCts.Token;
        try
        {
            bool hasItem;
            try
            {
                // WaitToReadAsync returns false when the mailbox will yield no more items.
                hasItem = await mailbox.Reader.WaitToReadAsync(linkedToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (linkedToken.IsCancellationRequested)
            {
                Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
                return;
            }

            if (!hasItem)
            {
                Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
                return;
            }

            if (!mailbox.Reader.TryRead(out var item))
            {
                Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
                return;
            }

            try
            {
                mailbox.DecrementCount();
                mailbox.BeginRun(item.DedupKey);
                // Returns true only when the action completed, and the post action runs only then.
                var succeeded = await ExecuteWithRetryAsync(tenantId, item.Action, linkedToken).ConfigureAwait(false);
                // The dedup key is released before the post action runs rather than after it.
                mailbox.RemoveDedup(item.DedupKey);

                if (succeeded && item.PostActionCallback is not null)
                {
                    try
                    {
                        await item.PostActionCallback(linkedToken).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException) when (linkedToken.IsCancellationRequested)
                    {
                        // Ignore cancellation during shutdown
                    }
                    catch (Exception ex)
                    {
                        // Post-action failures are logged and swallowed, so the tenant is still
                        // rescheduled below.
                        _logger.LogError(ex, "PostAction failed. TenantId={TenantId}, DedupKey={Key}", tenantId, item.DedupKey);
                    }
                }
            }
            finally
            {
                // ensure in-flight dedup marker is removed even on unexpected exceptions.
                mailbox.RemoveDedup(item.DedupKey);
            }

            // Cancellation observed -> release ReadyFlag and exit without requeueing the tenant.
            if (linkedToken.IsCancellationRequested)
            {
                Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
                return;
            }

            // This runs before the IsEmpty check, so anything it puts back into the mailbox keeps
            // the tenant scheduled.
            mailbox.RequeueIfRerunPending(item);

            if (!mailbox.IsEmpty)
            {
                // Fairness: requeue and let other tenants run before continuing.
                try
                {
                    // The flag stays 1 because the tenant goes back into the channel. TryWrite
                    // fails when the channel is full; a background write then waits for room while
                    // this slice ends and frees its slot.
                    if (!_readyTenants.Writer.TryWrite(tenantId))
                    {
                        _ = RequeueTenantAsync(tenantId, mailbox, ct);
                    }
                }
                catch (OperationCanceledException) when (linkedToken.IsCancellationRequested)
                {
                    Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
                }
            }
            else
            {
                // If this re-check races with EnqueueAsync, the compare-exchange lets only one of
                // them write the tenant id.
                Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
                // An item added before the flag was cleared would otherwise wait for the next enqueue.
                if (!mailbox.IsEmpty
                    && Interlocked.CompareExchange(ref mailbox.ReadyFlag, 1, 0) == 0
                    && !_readyTenants.Writer.TryWrite(tenantId))
                {
                    _ = RequeueTenantAsync(tenantId, mailbox, ct);
                }
            }
        }
        finally
        {
            linkedCts?.Dispose();
        }
    }

    /// <summary>
    /// Waits for room in the ready channel. If shutdown or the mailbox token cancels the write, the
    /// flag is cleared so a later enqueue can schedule the tenant again.
    /// </summary>
    private async Task RequeueTenantAsync(Guid tenantId, TenantMailbox mailbox, CancellationToken ct)
    {
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, mailbox.CancellationToken);
        try
        {
            await _readyTenants.Writer.WriteAsync(tenantId, linkedCts.Token).ConfigureAwait(false);
        }
        catch (OperationCanceledException) when (linkedCts.IsCancellationRequested)
        {
            Interlocked.Exchange(ref mailbox.ReadyFlag, 0);
        }
    }

    /// <summary>
    /// Runs the action up to ActionRetryCount + 1 times, waiting ActionRetryDelay between attempts.
    /// With ActionRetryCount 2, the first two failures are logged as warnings and retried; the
    /// third is logged as an error after 3 attempts and returns false.
    /// </summary>
    private async Task<bool> ExecuteWithRetryAsync(Guid tenantId, Func<CancellationToken, Task> execute, CancellationToken ct)
    {
        var attempts = 0;
        while (true)
        {
            try
            {
                await execute(ct).ConfigureAwait(false);
                return true;
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                return false;
            }
            catch (Exception ex) when ((++attempts <= _options.ActionRetryCount))
            {
                _logger.LogWarning(
                    ex,
                    "Tenant work failed (attempt {Attempt}/{Max}). TenantId={TenantId}",
                    attempts,
                    _options.ActionRetryCount,
                    tenantId);
                // If ct is cancelled during the delay, the OperationCanceledException propagates
                // out of this method instead of returning false.
                await Task.Delay(_options.ActionRetryDelay, ct).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Tenant work failed after {Attempts} attempts. TenantId={TenantId}", attempts, tenantId);
                return false;
            }
        }
    }
}
