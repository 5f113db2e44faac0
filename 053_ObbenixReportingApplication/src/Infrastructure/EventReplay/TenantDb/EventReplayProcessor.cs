/*
 * Process looks up the tenant's registration, links its cancellation token with the caller's, and
 * enqueues a drain job on the tenant work queue under a fixed dedup key. The drain job opens its
 * own DI scope, forces the tenant onto that scope's execution context, and sends
 * ProcessEventReplayCommand repeatedly. If it reaches the iteration cap with events still pending,
 * it enqueues a new copy of itself. Errors and cancellations raised during the lookup or the
 * enqueue are logged and not rethrown.
 */
namespace Obbenix.Reporting.Application.Infrastructure.EventReplay.TenantDb;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Features.EventReplay;
using MediatR;

/// <summary>
/// Per-tenant event replay drain. Runs <c>ProcessEventReplayCommand</c> on
/// the tenant work queue while events remain, at most
/// <see cref="MaxIterationsPerDrain" /> times per run, and re-enqueues
/// itself when the tenant is still behind.
/// </summary>
internal class EventReplayProcessor : IEventReplayProcessor
{
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ITenantWorkQueue _tenantQueue;
    private readonly ILogger _logger;

    /// <summary>
    /// Used both by the first enqueue in Process and by the re-enqueue inside the drain job, so
    /// every submission for a tenant carries this one key.
    /// </summary>
    private const string ReplayJobKey = "ProcessTenantEventReplay";
    /// <summary>
    /// For example, if every result reports HasMoreEvents, one run sends exactly 10 commands and
    /// then re-enqueues itself.
    /// </summary>
    private const int MaxIterationsPerDrain = 10;

    public EventReplayProcessor(
        IServiceScopeFactory serviceScopeFactory,
        ITenantDbRegistry tenantDbRegistry,
        ITenantWorkQueue tenantQueue,
        ILogger logger)
    {
        _serviceScopeFactory = serviceScopeFactory;
        _tenantDbRegistry = tenantDbRegistry;
        _tenantQueue = tenantQueue;
        _logger = logger;
    }

    public async Task Process(Guid tenantId, CancellationToken cancellationToken = default)
    {
        try
        {
            // An unregistered tenant gets a log entry and nothing is enqueued.
            if (!_tenantDbRegistry.TryGetTenantRegistration(tenantId, out var tenantRegistration))
            {
                _logger.LogInformation(
                    "[EventReplay] Event replay processing skipped because tenant {TenantId} is unregistered",
                    tenantId);
                return;
            }

            // The linked token is canceled when either the tenant registration's token or the
            // caller's token is canceled.
            using var linkedCts =
                CancellationTokenSource.CreateLinkedTokenSource(tenantRegistration.CancellationToken, cancellationToken);

            // The queue is given a delegate, not a running task; it supplies the token the drain
            // job sees as ct.
            await _tenantQueue.EnqueueAsync(
                tenantId: tenantId,
                dedupKey: ReplayJobKey,
                action: DrainTenantAsync(tenantId),
                ct: linkedCts.Token).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            // Cancellation during the lookup or the enqueue ends here at information level, and
            // any other exception is logged as an error, so the caller's await never faults.
            _logger.LogInformation("[EventReplay] Event replay processing cancelled (tenant {TenantId})", tenantId);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "[EventReplay] Event replay processing failed (tenant {TenantId})", tenantId);
        }
    }

    /// <summary>
    /// Each call builds a new delegate, which is why the drain job can call this again to
    /// re-enqueue itself.
    /// </summary>
    private Func<CancellationToken, Task> DrainTenantAsync(Guid tenantId) =>
        async (ct) =>
        {
            // One scope per drain run; the mediator and accessor resolved from it are disposed
            // when the run ends.
            using var scope = _serviceScopeFactory.CreateScope();

            var forcableExecutionContextAccessor =
                scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>();
            // The tenant is forced on this scope before any command is sent, so scoped services
            // created afterwards in the scope see this tenant.
            forcableExecutionContextAccessor.ForceCurrentTenant(tenantId);

            var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

            // Loop while HasMoreEvents is true, bounded by MaxIterationsPerDrain
            // and by cancellation.
            int iterations = 0;
            bool hasMoreEvents;
            // A do-while always sends at least one command, even when nothing is pending. For
            // example, results true, true, false give three iterations and no re-enqueue.
            do
            {
                var result = await mediator.Send(
                    new ProcessEventReplayCommand(tenantId), ct);
                hasMoreEvents = result.HasMoreEvents;
                iterations++;

                if (hasMoreEvents)
                {
                    _logger.LogDebug(
                        "[EventReplay] Iteration {Iteration} completed for tenant {TenantId}. More events pending.",
                        iterations, tenantId);
                }
            }
            while (hasMoreEvents && iterations < MaxIterationsPerDrain && !ct.IsCancellationRequested);

            // If we hit the iteration cap while still behind, re-enqueue so
            // the queue can serve other tenants before continuing.
            if (hasMoreEvents && !ct.IsCancellationRequested)
            {
                _logger.LogDebug(
                    "[EventReplay] Tenant {TenantId} still behind after {MaxIterations} slices; re-enqueueing to continue draining.",
                    tenantId, MaxIterationsPerDrain);
                // The re-enqueue runs inside the current job and passes along the queue's token,
                // so a canceled run stops the chain.
                await _tenantQueue.EnqueueAsync(
                    tenantId: tenantId,
                    dedupKey: ReplayJobKey,
                    action: DrainTenantAsync(tenantId),
                    ct: ct).ConfigureAwait(false);
            }
        };
}
