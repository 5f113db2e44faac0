/*
 * Schedules a per-tenant posting synchronization on a shared tenant work queue, keyed by a dedup
 * key. ScheduleOnceAsync skips unregistered tenants, then gives the queue a job delegate and a
 * post delegate. The job resolves an IPostingSynchronizer from a new DI scope and records whether
 * it reported changes in the captured `updated` flag. The post delegate reads that flag, and when
 * it is true it waits briefly and calls ScheduleOnceAsync again, so syncing keeps repeating while
 * runs report changes. Every token is linked with the tenant registration's token, so
 * unregistering a tenant cancels enqueueing, running and follow-up scheduling.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

public class TenantSyncPostingQueue(
    IServiceScopeFactory serviceScopeFactory,
    ITenantDbRegistry tenantDbRegistry,
    ITenantWorkQueue tenantQueue,
    ILogger logger) : ITenantSyncPostingQueue
{
    private readonly IServiceScopeFactory _serviceScopeFactory = serviceScopeFactory;
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;
    private readonly ITenantWorkQueue _tenantQueue = tenantQueue;
    private readonly ILogger _logger = logger;

    /// <summary>
    /// The returned task covers only the enqueue call and its logging. Cancellation there is caught
    /// and logged, but other exceptions from the queue reach the caller.
    /// </summary>
    public Task Enqueue(
        Guid tenantId,
        string dedupKey,
        CancellationToken cancellationToken = default)
    {
        return ScheduleOnceAsync(tenantId, dedupKey, cancellationToken);
    }

    private async Task ScheduleOnceAsync(
        Guid tenantId,
        string dedupKey,
        CancellationToken enqueueCt)
    {
        // Shared by the job and post delegates of this one call. Each recursive call has its own
        // flag, so a follow-up never sees an earlier run's result.
        var updated = false;
        // The registration is captured once, and its token is reused by both delegates.
        if (!_tenantDbRegistry.TryGetTenantRegistration(
                tenantId,
                out var tenantRegistration))
        {
            _logger.LogInformation(
                "{DedupKey} posting sync skipped because tenant {TenantId} is unregistered.",
                dedupKey,
                tenantId);
            return;
        }

        // Either the caller's token or the tenant's token cancels the enqueue. The source is
        // disposed when this method returns.
        using var enqueueLinkedCts = CancellationTokenSource.CreateLinkedTokenSource(
            enqueueCt,
            tenantRegistration.CancellationToken);

        try
        {
            var result = await _tenantQueue
                .EnqueueAsync(
                    tenantId,
                    dedupKey,
                    async jobCt =>
                    {
                        try
                        {
                            // A new scope per run, so scoped services are resolved for this run
                            // alone and disposed after it.
                            using var scope = _serviceScopeFactory.CreateScope();
                            var postingSynchronizer = scope.ServiceProvider
                                .GetRequiredService<IPostingSynchronizer>();
                            // Linked so that unregistering the tenant also cancels a sync that is
                            // already running.
                            using var jobLinkedCts = CancellationTokenSource.CreateLinkedTokenSource(
                                jobCt,
                                tenantRegistration.CancellationToken);

                            updated = await postingSynchronizer
                                .SynchronizeTenant(tenantId, jobLinkedCts.Token)
                                .ConfigureAwait(false);

                            if (updated)
                                _logger.LogDebug("{DedupKey} Tenant {TenantId}: postings updated.", dedupKey, tenantId);
                            else
                                _logger.LogDebug("{DedupKey} Tenant {TenantId}: no changes; cycle complete.", dedupKey, tenantId);
                        }
                        catch (OperationCanceledException) when (jobCt.IsCancellationRequested
                            || tenantRegistration.CancellationToken.IsCancellationRequested)
                        {
                            // Only cancellations caused by the job or tenant token land here. Any
                            // other OperationCanceledException falls through to the general catch
                            // and is logged as an error.
                            _logger.LogInformation("{DedupKey} posting sync canceled (tenant {TenantId}).", dedupKey, tenantId);
                        }
                        catch (Exception ex)
                        {
                            // Errors are swallowed, so the queue never sees them. `updated` is
                            // assigned only on success, so a throwing sync leaves it false and no
                            // follow-up is scheduled.
                            _logger.LogError(ex, "{DedupKey} posting sync failed (tenant {TenantId}).", dedupKey, tenantId);
                        }
                    },
                    enqueueLinkedCts.Token,
                    async postCt =>
                    {
                        // this is the outer "post" delegate:
                        if (updated)
                        {
                            using var followUpLinkedCts = CancellationTokenSource.CreateLinkedTokenSource(
                                postCt,
                                tenantRegistration.CancellationToken);

                            // Rechecked because the tenant may have been unregistered while the
                            // job ran.
                            if (!_tenantDbRegistry.IsTenantRegistered(tenantId))
                            {
                                _logger.LogInformation(
                                    "{DedupKey} Tenant {TenantId}: follow-up skipped because tenant is unregistered.",
                                    dedupKey,
                                    tenantId);
                                return;
                            }

                            // The delay observes cancellation, so unregistering during the wait
                            // jumps to the cancellation catch and no follow-up is scheduled.
                            try
                            {
                                // gentle coalescing so a bit of additional work can join
                                await Task.Delay(25, followUpLinkedCts.Token).ConfigureAwait(false);

                                // fire-and-forget re-scheduler; exits quickly
                                _ = ScheduleOnceAsync(tenantId, dedupKey, followUpLinkedCts.Token);
                                // Logged once the re-schedule has started, not after the queue
                                // accepted it.
                                _logger.LogTrace("{DedupKey} Tenant {TenantId}: scheduled follow-up sync.", dedupKey, tenantId);
                            }
                            catch (OperationCanceledException) when (followUpLinkedCts.Token.IsCancellationRequested)
                            {
                                _logger.LogInformation("{DedupKey} follow-up posting sync canceled (tenant {TenantId}).", dedupKey, tenantId);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError(ex, "{DedupKey} Tenant {TenantId}: failed to schedule follow-up sync.", dedupKey, tenantId);
                            }
                        }
                    })
                .ConfigureAwait(false);

            // Every result except Coalesced gets a debug line.
            if (result != EnqueueResult.Coalesced)
                _logger.LogDebug("{DedupKey} Tenant {TenantId}: enqueue result = {Result}.", dedupKey, tenantId, result);
        }
        catch (OperationCanceledException) when (enqueueLinkedCts.Token.IsCancellationRequested)
        {
            // Only cancellation of the linked enqueue token is handled. Other failures propagate.
            _logger.LogInformation("{DedupKey} posting sync enqueue canceled (tenant {TenantId}).", dedupKey, tenantId);
        }
    }
}
