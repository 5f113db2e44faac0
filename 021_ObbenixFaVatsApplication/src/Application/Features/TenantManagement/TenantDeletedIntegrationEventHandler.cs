/*
 * On tenant deletion, opens the tenant's VAT database from the event's connection string and
 * bulk-deletes that tenant's rows from five tables, then logs how many rows each table lost. Each
 * table is cleared by its own ExecuteDeleteAsync statement, one after another. No transaction is
 * opened here, so if one statement fails, the tables cleared before it stay cleared. Any exception
 * is logged and rethrown to the event bus.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Tenants.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Outbox;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.TenantManagement;

internal class TenantDeletedIntegrationEventHandler : IIntegrationEventHandler<TenantDeletedIntegrationEvent>
{
    private readonly ILogger _logger;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public TenantDeletedIntegrationEventHandler(
        ILogger logger,
        ITenantDbRegistry tenantDbRegistry)
    {
        _logger = logger;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task Handle(TenantDeletedIntegrationEvent @event, CancellationToken cancellationToken)
    {
        _logger.LogInformation(
            "[VAT] Handling tenant deleted event for TenantId: {TenantId}",
            @event.TenantId);

        // The internal id filters the four VAT tables; the external id filters outbox messages.
        var tenantId = TenantId.Of(@event.TenantInternalId);
        var externalTenantId = ExternalTenantId.Of(@event.TenantId);

        try
        {
            using var dbContext = VatDbContextFactory.Create(
                @event.DatabaseInfo.ConnectionString, true);

            // A null context means no tenant database, which is treated as nothing to clean and
            // returns without error.
            if (dbContext is null)
            {
                _logger.LogInformation(
                    "Database not found for tenant {TenantId}, skipping VAT cleanup",
                    @event.TenantId);
                return;
            }

            // ExecuteDeleteAsync sends a single DELETE to the database without loading or tracking
            // entities, and returns the affected row count used in the summary log.
            var deletedVats = await dbContext.VatReports
                .Where(r => r.TenantId == tenantId)
                .ExecuteDeleteAsync(cancellationToken);

            var deletedCheckpoints = await dbContext.PostingCheckpoints
                .Where(c => c.TenantId == tenantId)
                .ExecuteDeleteAsync(cancellationToken);

            var deletedVatPostings = await dbContext.VatPostings
                .Where(vp => vp.TenantId == tenantId)
                .ExecuteDeleteAsync(cancellationToken);

            var deletedVatSummaries = await dbContext.VatSummaries
                .Where(vs => vs.TenantId == tenantId)
                .ExecuteDeleteAsync(cancellationToken);

            // Outbox rows are keyed by the external tenant id, not the internal one.
            var deletedMessages = await dbContext.OutboxMessages
                .Where(om => om.ExternalTenantId == externalTenantId)
                .ExecuteDeleteAsync(cancellationToken);

            _logger.LogInformation(
                "Successfully cleaned up VAT module data for deleted tenant: {TenantId}. Deleted: {VatReports} VAT reports, {Checkpoints} posting checkpoints, {VatPostings} VAT postings, {VatSummaries} VAT summaries, {OutboxMessages} outbox messages",
                @event.TenantId,
                deletedVats,
                deletedCheckpoints,
                deletedVatPostings,
                deletedVatSummaries,
                deletedMessages);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex,
                "Failed to clean up VAT module data for deleted tenant: {TenantId}",
                @event.TenantId);
            // A bare throw keeps the original stack trace and lets the caller see the failure.
            throw;
        }
    }
}
