/*
 * Migrates the current tenant's legacy VAT reports into the VAT report store. Handle loads the
 * legacy reports and finds existing reports within their overall date range. The migration planner
 * then maps each legacy report to a target period. An imported report is added for every planned
 * item whose legacy id is not already stored, with group amounts converted by
 * CreateVatGroupAmount. It then queues a migrated notification in the outbox; the handler itself
 * never calls SaveChanges.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.DomainEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.Calculations;
using Obbenix.Fa.Vats.Domain.Read.VatReports;
using VatGroup = Obbenix.Fa.Vats.Migrations.VatGroup;
using Obbenix.Fa.Vats.Domain.Write.Entities;
using Obbenix.Fa.Vats.Migrations;

namespace Obbenix.Fa.Vats.Application.Application.Features.Migrations;

public record MigrateLegacyVatReportsCommand : CommandBase<Unit>, IInitializationCommand;

internal sealed class MigrateLegacyVatReportsCommandHandler : IRequestHandler<MigrateLegacyVatReportsCommand, Unit>
{
    private readonly ILegacyVatReportSource _legacyVatReportSource;
    private readonly IVatReportFinder _vatReportFinder;
    private readonly VatDbContext _context;
    private readonly ICurrentTenantIdentityAccessor _currentTenantIdentityAccessor;
    private readonly IOutbox _outbox;
    private readonly ITenantService _tenantService;

    public MigrateLegacyVatReportsCommandHandler(
        ILegacyVatReportSource legacyVatReportSource,
        IVatReportFinder vatReportFinder,
        VatDbContext context,
        ICurrentTenantIdentityAccessor currentTenantIdentityAccessor,
        IOutbox outbox,
        ITenantService tenantService)
    {
        _legacyVatReportSource = legacyVatReportSource;
        _vatReportFinder = vatReportFinder;
        _context = context;
        _currentTenantIdentityAccessor = currentTenantIdentityAccessor;
        _outbox = outbox;
        _tenantService = tenantService;
    }

    public async Task<Unit> Handle(MigrateLegacyVatReportsCommand request, CancellationToken cancellationToken)
    {
        // The external id is used for the legacy source, the tenant service, the finder and the
        // event. The internal id becomes the TenantId stored on the imported reports.
        var tenantId = _currentTenantIdentityAccessor.TenantIdentity.ExternalId;
        var internalId = _currentTenantIdentityAccessor.TenantIdentity.InternalId;
        var internalTenant = TenantId.Of(internalId);
        var legacyReports = await _legacyVatReportSource.GetLegacyVatReports(tenantId, cancellationToken);

        // With no legacy reports, the handler returns before Min and Max, which would throw on an
        // empty sequence. It also adds no outbox notification in this case.
        if (!legacyReports.Any())
        {
            return Unit.Value;
        }

        var tenant = await _tenantService.GetTenantInfo(tenantId, cancellationToken);
        // The lookup window runs from the earliest DateFrom to the latest DateUntil. For example,
        // legacy reports for January and March give a window of 1 January to 31 March.
        var minDate = legacyReports.Min(x => x.DateFrom);
        var maxDate = legacyReports.Max(x => x.DateUntil);
        var existingReports = await _vatReportFinder
            .GetVatReportsBetweenDates(minDate, maxDate, tenantId, cancellationToken);
        // The planner receives the tenant's current VatSimplified setting, while each import below
        // uses the legacy report's own VatSimplified flag.
        var migrationPlan = LegacyVatReportMigrationPlanner.Plan(legacyReports, existingReports, tenant.VatSimplified);
        // Legacy report ids are reused as VAT report ids. Checking them against the context lets a
        // repeated run skip reports that were already imported.
        var migrationIds = migrationPlan.Select(x => new VatReportId(x.LegacyReport.LegacyReportId)).ToList();
        // The stored ids are fetched in one query and kept as a hash set of raw values for the
        // per-item check below.
        var existingIds = (await _context.VatReports
            .Where(x => migrationIds.Contains(x.Id))
            .Select(x => x.Id)
            .ToListAsync(cancellationToken))
            .Select(x => x.Value)
            .ToHashSet();

        foreach (var item in migrationPlan)
        {
            var legacyReport = item.LegacyReport;
            // Select is deferred, so the group amounts are computed only if the sequence is
            // enumerated; for skipped reports this never happens.
            var vatGroupAmounts = legacyReport.VatGroups.Select(x =>
                CreateVatGroupAmount(x, legacyReport.VatSimplified));

            if (!existingIds.Contains(legacyReport.LegacyReportId))
            {
                // Reports keep their legacy reconciliation flag (the planner matched them to periods
                // of the same kind) and are imported without subtraction and with an unpaid linked
                // invoice; the dates come from the plan's target range, not the legacy report.
                var import = Obbenix.Fa.Vats.Domain.Write.Entities.VatReport.Import(
                    dateFrom: item.TargetRange.DateFrom,
                    dateUntil: item.TargetRange.DateUntil,
                    isPaymentBased: legacyReport.VatPaymentBased,
                    isSimplified: legacyReport.VatSimplified,
                    subtractPreviousVatReports: false,
                    isReconciliation: legacyReport.Reconciliation,
                    tenantId: internalTenant,
                    vatGroupAmounts: vatGroupAmounts,
                    generationDate: legacyReport.GenerationDate,
                    reportId: legacyReport.LegacyReportId,
                    linkedTransactionId: null,
                    isLinkedInvoicePaid: false);

                // The entity is only tracked by the context here; it is written when the context
                // is saved.
                _context.VatReports.Add(import);
            }
        }

        // The notification is added once per run after the loop, however many reports were
        // actually imported, including none.
        _outbox.Add(new LegacyVatReportsMigratedNotification(Guid.NewGuid(),
            new LegacyVatReportsMigrtedDomainEvent(tenantId)));

        return Unit.Value;
    }

    /// <summary>
    /// Input tax groups are negated: a net of 100 and VAT of 21 become -100 and -21. The same value
    /// fills both parts of each CurrencyAmount.
    /// </summary>
    private static Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount CreateVatGroupAmount(VatGroup group, bool simplified)
    {
        var isInputTaxGroup = VatReportTransactionGroups.IsInputTaxGroup(group.Code);
        var vatSign = isInputTaxGroup ? -1 : 1;
        var amount = new Amount(
            new CurrencyAmount(group.NetAmount * vatSign, group.NetAmount * vatSign),
            new CurrencyAmount(group.VatAmount * vatSign, group.VatAmount * vatSign));

        // A non-input group whose net equals its VAT, for example 50 and 50, is recomputed by the
        // acquisition calculator from the rate. Otherwise, on simplified reports, a non-input
        // group with zero VAT uses the simplified calculator. Because of the else-if, a simplified
        // group with net and VAT both 0 takes the acquisition branch.
        if (!isInputTaxGroup && group.NetAmount == group.VatAmount)
        {
            amount = VatReportAmountCalculator.GetAmountForAcquisition(amount, group.Rate);
        }
        else if (simplified && !isInputTaxGroup && group.VatAmount == 0m)
        {
            amount = VatReportAmountCalculator.GetAmountForSimplified(amount, group.Rate);
        }

        return new Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount(group.Code, group.Rate, amount);
    }
}
