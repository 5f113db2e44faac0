/*
 * Reacts to a report-transaction-unpaid integration event by opening the tenant's VAT database,
 * loading the VAT report whose id matches the event's report id, marking its linked invoice unpaid
 * and saving. A missing report only logs a warning and returns without saving.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

internal class ReportTransactionUnpaidIntegrationEventHandler(
    BuildingBlocks.Application.Interfaces.ITenantDbRegistry tenantDbRegistry,
    ILogger logger)
    : IIntegrationEventHandler<ReportTransactionUnpaidIntegrationEvent>
{
    public async Task Handle(ReportTransactionUnpaidIntegrationEvent @event, CancellationToken cancellation)
    {
        var tenant = tenantDbRegistry.GetTenantRegistration(@event.TenantId);
        await using var vatDbContext = VatDbContextFactory.Create(tenant.DbInfo.ConnectionString, false);

        // Throwing here, unlike the missing-report case, makes handling fail instead of returning
        // quietly.
        if (vatDbContext is null)
        {
            throw new InvalidOperationException($"VAT database is not available for tenant '{@event.TenantId}'.");
        }

        var report = await vatDbContext.VatReports
            .FirstOrDefaultAsync(x => x.Id == new Domain.Common.ValueObjects.VatReportId(@event.ReportId), cancellation);

        if (report is null)
        {
            logger.LogWarning("Vat report {VatReportId} was not found while handling report transaction unpaid event.", @event.ReportId);
            return;
        }

        report.MarkLinkedInvoiceUnpaid();

        // Without this save the unpaid mark set above is lost when the context is disposed.
        await vatDbContext.SaveChangesAsync(cancellation);
    }
}
