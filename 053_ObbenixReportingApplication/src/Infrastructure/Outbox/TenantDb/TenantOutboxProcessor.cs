/*
 * Process checks that the tenant is registered, links the registration's cancellation token with
 * the caller's, and enqueues a job keyed "ProcessTenantReportOutBox" on the tenant work queue.
 * When the queue runs the job, it opens a DI scope, forces the tenant onto that scope's execution
 * context, and sends one ProcessTenantsOutboxCommand. Unlike the event replay drain, the job sends
 * the command once and never re-enqueues itself.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Features.Outbox;

/// <summary>
/// Enqueues a per-tenant drain job onto the in-process
/// <see cref="ITenantWorkQueue"/> when a tenant-DB domain event has been
/// persisted to the tenant Outbox.
/// </summary>
internal class TenantOutboxProcessor : ITenantOutboxProcessor
{
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ITenantWorkQueue _tenantQueue;
    private readonly ILogger _logger;

    public TenantOutboxProcessor(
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
                    "Outbox processing skipped because tenant {TenantId} is unregistered",
                    tenantId);
                return;
            }

            // The linked token is canceled when either the tenant's registration token or the
            // caller's token is canceled.
            using var linkedCts =
                CancellationTokenSource.CreateLinkedTokenSource(tenantRegistration.CancellationToken, cancellationToken);

            // Every enqueue for a tenant uses this literal dedup key, and the queue is handed a
            // delegate that has not yet started.
            await _tenantQueue.EnqueueAsync(
                tenantId: tenantId,
                dedupKey: "ProcessTenantReportOutBox",
                action: DrainOutboxAsync(tenantId),
                ct: linkedCts.Token).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            // Cancellation during the lookup or the enqueue is logged at information level and not
            // rethrown.
            _logger.LogInformation("Outbox processing cancelled (tenant {TenantId})", tenantId);
        }
        catch (Exception ex)
        {
            // Other lookup or enqueue failures are logged as errors, so the caller's await
            // completes normally. Exceptions thrown later by the job itself are not caught here.
            _logger.LogError(ex, "Outbox processing failed (tenant {TenantId})", tenantId);
        }
    }

    /// <summary>
    /// The queue supplies ct when it runs the job, and each call builds a new delegate.
    /// </summary>
    private Func<CancellationToken, Task> DrainOutboxAsync(Guid tenantId) => async ct =>
    {
        // The scope covers the single send and is disposed when the job ends.
        using var scope = _serviceScopeFactory.CreateScope();
        var forcableExecutionContextAccessor =
            scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>();
        // The tenant is forced before the mediator is resolved, so services created from this
        // scope see this tenant.
        forcableExecutionContextAccessor.ForceCurrentTenant(tenantId);

        var mediator = scope.ServiceProvider.GetRequiredService<MediatR.IMediator>();
        // One command per job. If more outbox work remains afterwards, this code does not schedule
        // another run.
        await mediator.Send(new ProcessTenantsOutboxCommand(tenantId), ct);
    };
}
