/*
 * Produces the VAT group amounts for one VAT period from the fiscal year's account amounts.
 * Calculate keeps the amounts VatReportingCalculation accepts for the key currency. When
 * VatReportingHelper says saved reports must be subtracted, it sums from the start of the VAT year
 * to the period's end and takes away what saved reports hold for earlier periods. Otherwise it
 * groups the selected period alone. The period and its groups are held together in a snapshot with
 * no setters.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.Calculations;
using Obbenix.Fa.Vats.Domain.Read.Helpers;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatGroups;

namespace Obbenix.Fa.Vats.Domain.Read.VatReports;

public class VatSnapshot
{
    public VatPeriod Range { get; }
    public IReadOnlyList<VatGroupAmount> VatGroupAmounts { get; }

    private VatSnapshot(
        VatPeriod range,
        IReadOnlyList<VatGroupAmount> vatGroupAmounts)
    {
        Range = range;
        VatGroupAmounts = vatGroupAmounts;
    }

    public static VatSnapshot Calculate(
        VatSettings vatContext,
        VatDefinitionResolver vatDefinitionResolver,
        IEnumerable<VatAccountAmount> fiscalYearVatAmounts,
        IEnumerable<SavedVatReport> savedVatReports,
        FiscalYear fiscalYear,
        VatPeriod vatPeriod)
    {
        var tenantCurrency = vatContext.KeyCurrency;
        // ToArray materialises the filtered amounts once, since both branches take them as an
        // IReadOnlyList.
        var vatAmountsForSelectedFiscalYear = fiscalYearVatAmounts
            .Where(x => VatReportingCalculation.ShouldIncludeAmountForCurrency(x, tenantCurrency))
            .ToArray();
        var selectedPeriodGroupAmounts = VatReportingHelper.ShouldSubtractPreviousVatReports(
                vatContext,
                vatPeriod,
                tenantCurrency)
            ? CalculateDifferenceGroupAmounts(
                vatDefinitionResolver,
                vatAmountsForSelectedFiscalYear,
                savedVatReports,
                vatPeriod,
                vatContext.Simplified)
            : CalculateSelectedPeriodGroupAmounts(
                vatDefinitionResolver,
                vatAmountsForSelectedFiscalYear,
                vatPeriod,
                vatContext.Simplified);
        return new VatSnapshot(
            vatPeriod,
            selectedPeriodGroupAmounts);
    }

    private static IReadOnlyList<VatGroupAmount> CalculateDifferenceGroupAmounts(
        VatDefinitionResolver vatDefinitionResolver,
        IReadOnlyList<VatAccountAmount> fiscalYearVatAmounts,
        IEnumerable<SavedVatReport> savedVatReports,
        VatPeriod vatPeriod,
        bool isSimplified)
    {
        // Runs from the first date of the VAT year's first period to the end of the selected
        // period, so the grouped sums are cumulative for the year so far.
        var reportableFiscalYearRange = new DateRange(
            vatPeriod.VatYear.Periods[0].DateRange.DateFrom,
            vatPeriod.DateRange.DateUntil);
        var previousPeriodsRange = vatPeriod.GetPreviousPeriodsRange();
        var reportableFiscalYearGroups = VatReportPeriodGroups.FromVatAccountAmounts(
            reportableFiscalYearRange,
            vatDefinitionResolver,
            fiscalYearVatAmounts,
            isSimplified);
        // With no earlier periods the cumulative groups are returned unchanged; otherwise saved
        // reports over the earlier range are subtracted, so a year-to-date 400 less 300 already
        // reported leaves 100 for this period.
        var differenceGroups = previousPeriodsRange is null
            ? reportableFiscalYearGroups
            : reportableFiscalYearGroups.Subtract(
                VatReportPeriodGroups.FromSavedVatReports(previousPeriodsRange, savedVatReports));

        return differenceGroups.Groups.ToVatGroupAmounts();
    }

    /// <summary>
    /// Used when saved reports are not subtracted: groups the amounts over the selected period's
    /// own date range only.
    /// </summary>
    private static IReadOnlyList<VatGroupAmount> CalculateSelectedPeriodGroupAmounts(
        VatDefinitionResolver vatDefinitionResolver,
        IReadOnlyList<VatAccountAmount> fiscalYearVatAmounts,
        VatPeriod vatPeriod,
        bool isSimplified)
        => VatReportPeriodGroups.FromVatAccountAmounts(
                vatPeriod.DateRange,
                vatDefinitionResolver,
                fiscalYearVatAmounts,
                isSimplified)
            .Groups
            .ToVatGroupAmounts();
}
