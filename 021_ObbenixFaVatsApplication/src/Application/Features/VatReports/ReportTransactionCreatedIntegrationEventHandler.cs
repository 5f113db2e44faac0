/*
 * Handles the legacy server's notice that a report transaction was created. It opens the tenant's
 * own VAT database and records the transaction ID on the matching VAT report.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

internal class ReportTransactionCreatedIntegrationEventHandler(
	ITenantDbRegistry tenantDbRegistry,
	ILogger logger
) : IIntegrationEventHandler<ReportTransactionCreatedIntegrationEvent>
{
	public async Task Handle(ReportTransactionCreatedIntegrationEvent @event, CancellationToken cancellation)
	{
		var registration = tenantDbRegistry.GetTenantRegistration(@event.TenantId);
		// The context is built for each event from the tenant registration's connection string
		// rather than injected. A null result becomes an InvalidOperationException.
		var vatContext = VatDbContextFactory.Create(registration.DbInfo.ConnectionString, false);
		if (vatContext is null)
		{
			throw new InvalidOperationException($"VAT database is not available for tenant '{@event.TenantId}'.");
		}

		await using var context = vatContext;

		var report = await context.VatReports.FirstOrDefaultAsync(x => x.Id == new VatReportId(@event.ReportId), cancellation);
		// An unknown report is only logged, so the event completes without error and nothing is
		// saved.
		if (report is null)
		{
			logger.LogWarning("Vat report {VatReportId} was not found while handling report transaction created event.", @event.ReportId);
			return;
		}

		report.MarkLinkedTransaction(@event.TransactionId);
		await context.SaveChangesAsync(cancellation);
	}
}
