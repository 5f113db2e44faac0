/*
 * Runs a posting synchronization for one tenant and reports the outcome. It looks up the tenant's
 * registration, links the registration's cancellation token with the caller's, opens a new DI
 * scope and sets that scope's tenant to the registration's external id. It then sends
 * SynchronizeTenantCommand through MediatR. A true result triggers a postings-updated
 * notification, and any exception becomes an error notification plus a log entry. It returns true
 * only when the command reports success and the notification call does not throw.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.Cockpits.Application.Common;

namespace Obbenix.Fa.Cockpits.Application.Features.Synchronization.Services;

internal class PostingSynchronizer : IPostingSynchronizer
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly Microsoft.Extensions.DependencyInjection.IServiceScopeFactory _serviceScopeFactory;
    private readonly INotifier _notifer;
    private readonly ILogger _logger;

    public PostingSynchronizer(ITenantDbRegistry tenantDbRegistry, Microsoft.Extensions.DependencyInjection.IServiceScopeFactory serviceScopeFactory, INotifier notifer, ILogger logger)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _serviceScopeFactory = serviceScopeFactory;
        _notifer = notifer;
        _logger = logger;
    }

    public async Task<bool> SynchronizeTenant(Guid tenantId, CancellationToken cancellationToken)
    {
        // Unregistered tenants are logged and skipped, returning false without any notification.
        if (!_tenantDbRegistry.TryGetTenantRegistration(tenantId, out var tenantRegistration))
        {
            _logger.LogInformation("Skipping posting sync for unregistered tenant {TenantId}", tenantId);
            return false;
        }

        // Cancelling either the tenant registration's token or the caller's token stops the
        // command and the success notification.
        using var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(tenantRegistration.CancellationToken, cancellationToken);

        var result = false;

        try
        {
            using var scope = _serviceScopeFactory.CreateScope();
            // This is done before Send so that services resolved from this scope work for this
            // tenant.
            scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>()
                .ForceCurrentTenant(tenantRegistration.Identity.ExternalId);
            result = await scope.ServiceProvider.GetRequiredService<IMediator>().Send(new SynchronizeTenantCommand(tenantRegistration.Identity.ExternalId), cancellationTokenSource.Token);

            if (result)
            {
                await _notifer.SendNotification(new CockpitPostingsUpdatedNotification(tenantRegistration.Identity.ExternalId), cancellationTokenSource.Token);
            }
        }
        catch (Exception exception)
        {
            var errorMessage = exception.ToString();
            // This passes the caller's token, not the linked one. Cancellation exceptions also
            // land here, so they are reported as errors and yield false.
            await _notifer.SendErrorNotification(new ErrorNotification(tenantRegistration.Identity.ExternalId, errorMessage), cancellationToken);

            _logger.LogError(errorMessage);
            result = false;
        }

        return result;
    }
}
