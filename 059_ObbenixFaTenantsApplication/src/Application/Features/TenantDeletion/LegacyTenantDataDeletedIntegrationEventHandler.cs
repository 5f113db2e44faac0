/*
 * Reacts to the legacy server's tenant-data-deleted event by building a
 * TenantDeletedIntegrationEvent from its tenant, client, database and deleted-by fields. It adds
 * that event to the outbox and then calls SaveChangesAsync on a TenantsDbContext, both resolved
 * from one new scope. Any failure is logged with the tenant id and rethrown.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Tenants.Application.Infrastructure.Outbox;
using Obbenix.Fa.Tenants.Application.Infrastructure.Persistence;
using Obbenix.Fa.Tenants.IntegrationEvents;

namespace Obbenix.Fa.Tenants.Application.Application.Features.TenantDeletion;

/// <summary>
/// Handles LegacyTenantDataDeletedIntegrationEvent from LegacyServer.
/// Saves a TenantDeletedIntegrationEvent to the outbox.
/// </summary>
public class LegacyTenantDataDeletedIntegrationEventHandler : IIntegrationEventHandler<LegacyTenantDataDeletedIntegrationEvent>
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ILogger _logger;

    public LegacyTenantDataDeletedIntegrationEventHandler(
        IServiceScopeFactory scopeFactory,
        ILogger logger)
    {
        _scopeFactory = scopeFactory;
        _logger = logger;
    }

    public async Task Handle(LegacyTenantDataDeletedIntegrationEvent @event, CancellationToken cancellationToken)
    {
        _logger.LogInformation(
            "Handling LegacyTenantDataDeletedIntegrationEvent for Tenant {TenantId} ({TenantName})",
            @event.TenantId,
            @event.TenantName);

        try
        {
            // Services resolved here live only as long as this scope, which is disposed when the
            // try block exits, on success or on an exception.
            using var scope = _scopeFactory.CreateScope();
            var dbContext = scope.ServiceProvider.GetRequiredService<TenantsDbContext>();
            var outbox = scope.ServiceProvider.GetRequiredService<IOutbox>();

            // Create the TenantDeletedIntegrationEvent locally since the legacy data has been fully removed
            var tenantDeletedEvent = new TenantDeletedIntegrationEvent(
                Guid.NewGuid(),
                DateTime.UtcNow,
                @event.TenantId,
                @event.ClientId,
                @event.TenantName,
                new TenantDatabaseInfo(@event.DatabaseName, @event.ConnectionString),
                @event.DeletedBy,
                "Tenant deletion completed by legacy system");

            outbox.Add(tenantDeletedEvent);
            // The save runs after Add, and an exception here skips the success log and goes to the
            // catch.
            await dbContext.SaveChangesAsync(cancellationToken);

            _logger.LogInformation(
                "Successfully processed legacy tenant deletion for {TenantId}. TenantDeletedIntegrationEvent queued for publishing.",
                @event.TenantId);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error handling LegacyTenantDataDeletedIntegrationEvent for Tenant {TenantId}", @event.TenantId);
            // Rethrowing after logging lets the caller see the failure instead of it being
            // swallowed.
            throw;
        }
    }
}
