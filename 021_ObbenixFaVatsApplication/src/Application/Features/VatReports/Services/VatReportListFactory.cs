/*
 * Builds a tenant's VAT report list for a date range. It turns the tenant's fiscal years into
 * TenantFiscalYears and resolves the fiscal year for the range. It then loads saved reports from
 * the start of the previous fiscal year, or the current one if there is no previous year, to the
 * end of the current one, and hands all of it to VatReportList.Build.
 */
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;

internal sealed class VatReportListFactory(IVatReportFinder vatReportFinder) : IVatReportListFactory
{
    private readonly IVatReportFinder _vatReportFinder = vatReportFinder;

    public async Task<VatReportList> Create(
        TenantInfo tenantInfo,
        DateRange range,
        CancellationToken cancellationToken)
    {
        var tenantFiscalYears = TenantFiscalYears.OfRanges(
            tenantInfo.FiscalYears.Select(x => new DateRange(x.DateFrom, x.DateUntil)).ToList());
        var fiscalYear = tenantFiscalYears.Resolve(range);
        // The query window starts one fiscal year back so that the previous year's saved reports
        // are loaded as well.
        var displayDateFrom = fiscalYear.Previous.IsNone
            ? fiscalYear.Range.DateFrom.Value
            : fiscalYear.Previous.Range.DateFrom.Value;

        // The resolved fiscal year is assumed to have an end date; a null DateUntil throws here.
        var savedReports = await _vatReportFinder.GetVatReportsBetweenDates(
            displayDateFrom,
            fiscalYear.Range.DateUntil!.Value,
            tenantInfo.TenantId,
            cancellationToken);

        return VatReportList.Build(
            tenantFiscalYears,
            range,
            tenantInfo.VatSimplified,
            savedReports);
    }
}
