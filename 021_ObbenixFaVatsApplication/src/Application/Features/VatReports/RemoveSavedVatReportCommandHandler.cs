/*
 * Removes a saved VAT report. It loads the report, then rebuilds the tenant's report list over the
 * report's date range to find the matching period. If that period cannot be unlocked, it refuses
 * with a conflict. Otherwise it deletes the linked legacy transaction, raises a deletion domain
 * event and marks the report for removal.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.DomainEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

internal sealed class RemoveSavedVatReportCommandHandler(
	IExecutionContextAccessor executionContextAccessor,
	ILegacyTransactionService legacyTransactionService,
	ILogger logger,
	VatDbContext context,
	ITenantService tenantService,
	IVatReportListFactory vatReportListFactory
	) : IRequestHandler<RemoveSavedVatReportCommand, Unit>
{
	private const string VatReportUnlockSequenceViolationMessage = "Only the last locked VAT period can be unlocked.";

	public async Task<Unit> Handle(RemoveSavedVatReportCommand request, CancellationToken cancellationToken)
	{
		var report = await context.VatReports.FirstOrDefaultAsync(x => x.Id == new VatReportId(request.VatReportId), cancellationToken);
		if (report is null)
		{
			throw new NotFoundException("VatReport", request.VatReportId);
		}

		var tenantId = executionContextAccessor.TenantId;
		var tenantInfo = await tenantService.GetTenantInfo(tenantId, cancellationToken);
		// The list covers only the report's own DateFrom–DateUntil range, so the period search
		// below sees only periods within it.
		var vatReportList = await vatReportListFactory.Create(
			tenantInfo,
			new DateRange(report.DateFrom, report.DateUntil),
			cancellationToken);

		// Regular and custom periods are searched together by SavedReportId. A report with no
		// matching period gets the same conflict as one whose CanUnlock is false.
		var period = vatReportList.Periods
			.Concat(vatReportList.CustomPeriods)
			.FirstOrDefault(period => period.SavedReportId == request.VatReportId);
		if (period is null || !period.CanUnlock)
		{
			throw new ConflictException(VatReportUnlockSequenceViolationMessage);
		}

		// The legacy transaction is deleted before the event and the removal. If this call fails,
		// the report is left tracked and not removed.
		await legacyTransactionService.DeleteVatReportLinkedTransaction(
			tenantId,
			request.VatReportId,
			nameof(RemoveSavedVatReportCommandHandler),
			cancellationToken);

		report.AddDomainEvent(new VatReportDeletedDomainEvent(tenantId, report.Id.Value));
		// This handler never calls SaveChangesAsync itself, so the removal and the event are only
		// tracked on the context here.
		context.VatReports.Remove(report);
		logger.LogInformation(
			"User {UserId} unlocked VAT report {VatReportId}.",
			executionContextAccessor.UserId,
			request.VatReportId);
		return Unit.Value;
	}
}
