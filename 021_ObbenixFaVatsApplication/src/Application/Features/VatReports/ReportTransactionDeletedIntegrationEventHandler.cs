/*
 * Handles the integration event that reports a VAT report's linked transaction was deleted. It
 * looks up the tenant's database registration, opens a VAT database context for that tenant, loads
 * the report by id, clears its linked transaction and saves. Events emitted by
 * RemoveSavedVatReportCommandHandler are ignored, and a report that cannot be found is logged and
 * skipped.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

internal class ReportTransactionDeletedIntegrationEventHandler : IIntegrationEventHandler<ReportTransactionDeletedIntegrationEvent>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ILogger _logger;

    public ReportTransactionDeletedIntegrationEventHandler(
        ITenantDbRegistry tenantDbRegistry,
        ILogger logger)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _logger = logger;
    }

    public async Task Handle(ReportTransactionDeletedIntegrationEvent @event, CancellationToken cancellation)
    {
        // Events whose EmittedBy equals the name of RemoveSavedVatReportCommandHandler return at
        // once, so no tenant lookup or database work happens for them.
        if (@event.EmittedBy == nameof(RemoveSavedVatReportCommandHandler))
        {
            return;
        }

        var tenantRegistration = _tenantDbRegistry.GetTenantRegistration(@event.TenantId);

        // Each event gets its own context, disposed when Handle ends; a null from the factory
        // becomes an InvalidOperationException naming the tenant.
        await using var vatDbContext = VatDbContextFactory.Create(tenantRegistration.DbInfo.ConnectionString, false)
            ?? throw new InvalidOperationException($"VAT database is not available for tenant '{@event.TenantId}'.");

        // The raw ReportId from the event is wrapped in VatReportId so the comparison matches the
        // entity's typed key.
        var report = await vatDbContext.VatReports
            .FirstOrDefaultAsync(x => x.Id == new VatReportId(@event.ReportId), cancellation);

        // A missing report does not fail the event: a warning is logged and Handle completes
        // normally.
        if (report is null)
        {
            _logger.LogWarning(
                "Vat report {VatReportId} was not found while handling report transaction deleted event.",
                @event.ReportId);
            return;
        }

        report.ClearLinkedTransaction();
        // Persists the cleared link; this is the only write in the handler.
        await vatDbContext.SaveChangesAsync(cancellation);
    }
}
