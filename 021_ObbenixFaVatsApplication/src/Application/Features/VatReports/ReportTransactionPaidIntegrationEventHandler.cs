/*
 * Handles the integration event that reports a VAT report's linked transaction was paid. It
 * resolves the tenant's database registration, opens a VAT database context for that tenant, loads
 * the report by id, marks its linked invoice paid and saves. There is no emitter check here, so
 * every event received reaches the database lookup.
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

internal class ReportTransactionPaidIntegrationEventHandler : IIntegrationEventHandler<ReportTransactionPaidIntegrationEvent>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ILogger _logger;

    public ReportTransactionPaidIntegrationEventHandler(
        ITenantDbRegistry tenantDbRegistry,
        ILogger logger)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _logger = logger;
    }

    public async Task Handle(ReportTransactionPaidIntegrationEvent @event, CancellationToken cancellation)
    {
        // The tenant id carried by the event selects which tenant database the report is read from
        // and written to.
        var tenantRegistration = _tenantDbRegistry.GetTenantRegistration(@event.TenantId);

        // The context lives only for this call and is disposed when Handle returns; a null from
        // the factory is turned into an InvalidOperationException naming the tenant.
        await using var vatDbContext = VatDbContextFactory.Create(tenantRegistration.DbInfo.ConnectionString, false)
            ?? throw new InvalidOperationException($"VAT database is not available for tenant '{@event.TenantId}'.");

        var report = await vatDbContext.VatReports
            .FirstOrDefaultAsync(x => x.Id == new VatReportId(@event.ReportId), cancellation);

        // An unknown report id logs a warning and ends normally, so nothing is saved.
        if (report is null)
        {
            _logger.LogWarning(
                "Vat report {VatReportId} was not found while handling report transaction paid event.",
                @event.ReportId);
            return;
        }

        report.MarkLinkedInvoicePaid();
        // Saves the paid state set just above in one call.
        await vatDbContext.SaveChangesAsync(cancellation);
    }
}
