using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.Vats.Application.Application.Common;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization.Services;

/// <summary>
/// Runs one tenant's posting sync in its own scope, sends notifications, and records failures.
/// </summary>
internal class PostingSynchronizer : IPostingSynchronizer
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly INotifier _notifer;
    private readonly ILogger _logger;

    public PostingSynchronizer(
        ITenantDbRegistry tenantDbRegistry,
        IServiceScopeFactory serviceScopeFactory,
        INotifier notifer,
        ILogger logger)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _serviceScopeFactory = serviceScopeFactory;
        _notifer = notifer;
        _logger = logger;
    }

    public async Task<bool> SynchronizeTenant(Guid tenantId, CancellationToken cancellationToken)
    {
        // Resolve the tenant registration; a tenant that is not registered is skipped.
        if (!_tenantDbRegistry.TryGetTenantRegistration(tenantId, out var tenantRegistration))
        {
            _logger.LogInformation("Skipping posting sync for unregistered tenant {TenantId}", tenantId);
            // A false result means no change to report, so an unregistered tenant triggers no
            // notification.
            return false;
        }

        // Linked to the registration token so an in-flight sync of a tenant is cancelled when its registration ends;
        // the original token is observed as well, and the resulting cancellation does not trigger the failure path below.
        using var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(tenantRegistration.CancellationToken, cancellationToken);

        try
        {
            // New scope for each sync operation to ensure isolated DbContext instances.
            // This allows concurrent syncs for different tenants without tenant leakage and makes sure the queued sync requests uses same Dbcontext.
            using var scope = _serviceScopeFactory.CreateScope();

            // Force the ambient tenant for the duration of the command, as this runs in a background consumer
            // that has no HTTP context.
            scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantRegistration.Identity.ExternalId);
            // The module is resolved after the tenant is forced, so services it creates see this
            // tenant.
            var vatModule = scope.ServiceProvider.GetRequiredService<IVatModule>();

            // The command receives the external id; the handler maps it to the internal one
            // itself.
            var hasChange = await vatModule.Send(new SynchronizeTenantCommand(tenantRegistration.Identity.ExternalId), linkedSource.Token);
            // Notification is sent only when the checkpoint update reports a change.
            if (hasChange)
                await _notifer.SendNotification(new VatUpdatedNotification(tenantRegistration.Identity.ExternalId), linkedSource.Token);
            return hasChange;
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested || tenantRegistration.CancellationToken.IsCancellationRequested)
        {
            // The sync was cancelled by shutdown or because the tenant registration ended; this is not reported
            // as a sync failure and the checkpoint is not marked failed.
            _logger.LogInformation("Posting sync canceled for tenant {TenantId}", tenantId);
            return false;
        }
        catch (Exception ex)
        {
            var error = ex.ToString();
            // This notification and MarkFailed use the caller's token rather than the linked one,
            // so they do not depend on the registration's token.
            await _notifer.SendErrorNotification(new ErrorNotification(tenantRegistration.Identity.ExternalId, error), cancellationToken);
            _logger.LogError(ex, "Error message for synchronize tenant command: {ExceptionString}", error);
            // The error is stored in a fresh scope, because the failed command's scope may hold
            // changes that should not be saved.
            await MarkFailed(tenantRegistration.Identity.ExternalId, error, cancellationToken);
            return false;
        }
    }

    /// <summary>
    /// Records the error on the tenant's checkpoint; a failure here is logged and swallowed so the
    /// original error path still returns false.
    /// </summary>
    private async Task MarkFailed(Guid tenantId, string error, CancellationToken cancellationToken)
    {
        try
        {
            using var scope = _serviceScopeFactory.CreateScope();

            scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantId);
            var vatModule = scope.ServiceProvider.GetRequiredService<IVatModule>();

            await vatModule.Send(new MarkVatSyncFailedCommand(tenantId, error), cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Could not record the failed posting sync for tenant {TenantId}", tenantId);
        }
    }
}
