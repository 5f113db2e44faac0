/*
 * Builds a VAT control read model for one date range of a fiscal year. It filters the year's VAT
 * account amounts to that range and to a requested currency, then passes them to four section
 * types that share one context. The sales and input section totals are combined with a correction
 * for earlier periods, taken from saved reports, into a list of totals with visibility flags.
 * Calculate is the only entry point. It also works out which currencies have data to show, which
 * rebuilds all four sections once per non-tenant account currency.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.Calculations;
using Obbenix.Fa.Vats.Domain.Read.Helpers;
using Obbenix.Fa.Vats.Domain.Read.Messages;
using Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;
using Obbenix.Fa.Vats.Domain.Read.VatGroups;
using Obbenix.Fa.Vats.Domain.Read.VatReports;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.VatControls;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls;

/// <summary>
/// Immutable result: the constructor is private, so instances come only from Calculate.
/// </summary>
public class VatControl
{
    public SalesTaxSection SalesTaxSection { get; }

    public InputTaxSection InputTaxSection { get; }

    public AcquisitionTaxSection AcquisitionTaxSection { get; }

    public NoVatSection NoVatSection { get; }

    public IReadOnlyList<VatControlTotal> Totals { get; }

    /// <summary>
    /// Comes from fiscalYear.GetPreviousPeriods for the selected range, whether or not that range
    /// is custom.
    /// </summary>
    public IReadOnlyList<VatPeriod> PreviousPeriods { get; }

    public Currency Currency { get; }

    public IReadOnlyList<Currency> AvailableCurrencies { get; }

    public DateRange SelectedPeriod { get; }

    /// <summary>
    /// The fiscal year's full period list, not narrowed by the selection.
    /// </summary>
    public IReadOnlyList<VatPeriod> AvailablePeriods { get; }

    /// <summary>
    /// True only when the requested currency equals the tenant's key currency.
    /// </summary>
    public bool IncludeMessages { get; }

    private VatControl(
        SalesTaxSection salesTaxSection,
        InputTaxSection inputTaxSection,
        AcquisitionTaxSection acquisitionTaxSection,
        NoVatSection noVatSection,
        IReadOnlyList<VatControlTotal> totals,
        IReadOnlyList<VatPeriod> previousPeriods,
        Currency currency,
        IReadOnlyList<Currency> availableCurrencies,
        bool includeMessages,
        DateRange selectedPeriod,
        IReadOnlyList<VatPeriod> availablePeriods)
    {
        SalesTaxSection = salesTaxSection;
        InputTaxSection = inputTaxSection;
        AcquisitionTaxSection = acquisitionTaxSection;
        NoVatSection = noVatSection;
        Totals = totals;
        PreviousPeriods = previousPeriods;
        Currency = currency;
        AvailableCurrencies = availableCurrencies;
        IncludeMessages = includeMessages;
        SelectedPeriod = selectedPeriod;
        AvailablePeriods = availablePeriods;
    }

    public static VatControl Calculate(
        VatSettings vatSettings,
        IEnumerable<Account> accounts,
        VatDefinitionResolver vatDefinitionResolver,
        IEnumerable<VatAccountAmount> fiscalYearVatAmounts,
        IEnumerable<SavedVatReport> saveVatReports,
        FiscalYear fiscalYear,
        DateRange selectedRange,
        Currency currency,
        bool isCustomRange,
        IReadOnlyCollection<VatControlMessageType>? highlightedMessages = null)
    {
        var tenantCurrency = vatSettings.KeyCurrency;
        // Currency.Undefined stands for the tenant's key currency, so passing Undefined gives the
        // same result as passing the key currency itself.
        var requestedCurrency = currency == Currency.Undefined ? tenantCurrency : currency;
        var includeMessages = requestedCurrency == tenantCurrency;
        // When messages are excluded, an empty collection replaces the highlights so no section
        // highlights anything. Otherwise the caller's value, possibly null, is passed on
        // unchanged.
        var effectiveHighlightedMessages = !includeMessages
            ? []
            : highlightedMessages;

        // Materialised once because the same reports go to the context, to currency resolution and
        // to the previous-period correction.
        var savedVatReportsArray = saveVatReports.ToArray();
        // The result is nullable; CalculatePreviousPeriodsDifference treats null as meaning no
        // correction.
        var selectedVatPeriod = fiscalYear.GetPeriod(selectedRange);

        // Only amounts dated inside the range and accepted for the requested currency reach the
        // sections. The unfiltered sequence is still used for currency resolution and for the
        // previous-period correction.
        var filteredVatAccountAmounts = fiscalYearVatAmounts
            .Where(x => selectedRange.Contains(x.Date))
            .Where(x => VatReportingCalculation.ShouldIncludeAmountForCurrency(x, requestedCurrency))
            .ToArray();

        var context = new VatControlSectionContext(vatSettings, requestedCurrency, tenantCurrency,
            savedVatReportsArray, vatDefinitionResolver, effectiveHighlightedMessages);

        var salesTaxSection = new SalesTaxSection(filteredVatAccountAmounts, context);
        var inputTaxSection = new InputTaxSection(filteredVatAccountAmounts, context);
        var acquisitionTaxSection = new AcquisitionTaxSection(filteredVatAccountAmounts, context);
        var noVatSection = new NoVatSection(filteredVatAccountAmounts, context);

        // Uses the unfiltered amounts and the effective highlights, so it does not depend on which
        // currency is currently requested.
        var availableCurrencies = ResolveAvailableCurrencies(accounts, fiscalYearVatAmounts, selectedRange,
            tenantCurrency, vatSettings, savedVatReportsArray, vatDefinitionResolver, effectiveHighlightedMessages);

        // Custom ranges never get a previous-period correction, so their Difference total stays
        // Empty.
        var previousPeriodsDifference = isCustomRange
            ? VatControlTotalAmount.Empty
            : CalculatePreviousPeriodsDifference(vatSettings, vatDefinitionResolver, fiscalYearVatAmounts,
                savedVatReportsArray, selectedVatPeriod, requestedCurrency, tenantCurrency);

        var previousPeriods = fiscalYear.GetPreviousPeriods(selectedRange);

        // Example: sales VAT 80 minus input VAT 32 plus a previous-period VAT difference of 5
        // gives 53, with net amounts combined the same way through the operators of
        // VatControlTotalAmount.
        var totalVat =
            ToControlTotalAmount(salesTaxSection.TotalAmount)
            - ToControlTotalAmount(inputTaxSection.TotalAmount)
            + previousPeriodsDifference;

        var totals = BuildTotals(salesTaxSection, inputTaxSection, previousPeriodsDifference, totalVat, vatSettings,
            isCustomRange);

        return new VatControl(
            salesTaxSection,
            inputTaxSection,
            acquisitionTaxSection,
            noVatSection,
            totals,
            previousPeriods,
            requestedCurrency,
            availableCurrencies,
            includeMessages,
            selectedRange,
            fiscalYear.Periods);
    }

    /// <summary>
    /// Collects every account currency plus the tenant currency, drops Undefined and removes
    /// duplicates. The tenant currency is always kept, even with no accounts. Any other currency is
    /// kept only if it has visible data in the selected range.
    /// </summary>
    private static IReadOnlyList<Currency> ResolveAvailableCurrencies(
        IEnumerable<Account> accounts,
        IEnumerable<VatAccountAmount> fiscalYearVatAmounts,
        DateRange selectedRange,
        Currency tenantCurrency,
        VatSettings vatSettings,
        IReadOnlyList<SavedVatReport> savedVatReports,
        VatDefinitionResolver vatDefinitionResolver,
        IReadOnlyCollection<VatControlMessageType>? highlightedMessages = null)
    {
        // The first ToArray fixes the distinct list before the expensive per-currency check runs.
        return accounts
            .Select(x => x.Currency)
            .Append(tenantCurrency)
            .Where(x => x != Currency.Undefined)
            .Distinct()
            .ToArray()
            .Where(currency =>
                currency == tenantCurrency
                || HasVisibleDataForCurrency(fiscalYearVatAmounts, selectedRange, currency, tenantCurrency,
                    vatSettings, savedVatReports, vatDefinitionResolver, highlightedMessages))
            .ToArray();
    }

    private static bool HasVisibleDataForCurrency(
        IEnumerable<VatAccountAmount> fiscalYearVatAmounts,
        DateRange selectedRange,
        Currency currency,
        Currency tenantCurrency,
        VatSettings vatSettings,
        IReadOnlyList<SavedVatReport> savedVatReports,
        VatDefinitionResolver vatDefinitionResolver,
        IReadOnlyCollection<VatControlMessageType>? highlightedMessages = null)
    {
        // The caller short-circuits on the tenant currency, so calls from there always get an
        // empty highlight collection.
        var effectiveHighlightedMessages = currency == tenantCurrency
            ? highlightedMessages
            : [];

        // Same range and currency filter as Calculate, but applied to the candidate currency.
        var filteredVatAccountAmounts = fiscalYearVatAmounts
            .Where(x => selectedRange.Contains(x.Date))
            .Where(x => VatReportingCalculation.ShouldIncludeAmountForCurrency(x, currency))
            .ToArray();

        var context = new VatControlSectionContext(vatSettings, currency, tenantCurrency, savedVatReports,
            vatDefinitionResolver, effectiveHighlightedMessages);

        var sales = new SalesTaxSection(filteredVatAccountAmounts, context);
        var input = new InputTaxSection(filteredVatAccountAmounts, context);
        var acquisition = new AcquisitionTaxSection(filteredVatAccountAmounts, context);
        var noVat = new NoVatSection(filteredVatAccountAmounts, context);

        // A currency counts as visible if any one of the four sections reports amounts.
        return sales.HasAmounts || input.HasAmounts || acquisition.HasAmounts || noVat.HasAmounts;
    }

    /// <summary>
    /// Returns the four totals in a fixed order: Sales, Input, Difference, GrandTotal.
    /// </summary>
    private static IReadOnlyList<VatControlTotal> BuildTotals(
        SalesTaxSection salesTaxSection,
        InputTaxSection inputTaxSection,
        VatControlTotalAmount previousPeriodsDifference,
        VatControlTotalAmount totalVat,
        VatSettings vatSettings,
        bool isCustomRange)
    {
        // Sales is always shown and Input is hidden for simplified settings. Difference is shown
        // only when a correction exists outside a custom range. GrandTotal is shown unless
        // settings are simplified and there is no correction.
        return
        [
            new(VatControlTotalType.Sales, VatControlVisibilityState.Included,
                ToControlTotalAmount(salesTaxSection.TotalAmount)),
            new(VatControlTotalType.Input, VatControlVisibilityState.Of(!vatSettings.Simplified),
                ToControlTotalAmount(inputTaxSection.TotalAmount)),
            new(VatControlTotalType.Difference,
                VatControlVisibilityState.Of(previousPeriodsDifference != VatControlTotalAmount.Empty &&
                                             !isCustomRange), previousPeriodsDifference),
            new(VatControlTotalType.GrandTotal,
                VatControlVisibilityState.Of(!vatSettings.Simplified ||
                                             previousPeriodsDifference != VatControlTotalAmount.Empty), totalVat)
        ];
    }

    /// <summary>
    /// Recomputes the VAT result for all earlier periods from the posted amounts and subtracts the
    /// result of the reports already saved for them. The gap is returned as a correction for the
    /// selected period, or Empty when any precondition below fails.
    /// </summary>
    private static VatControlTotalAmount CalculatePreviousPeriodsDifference(
        VatSettings vatSettings,
        VatDefinitionResolver vatDefinitionResolver,
        IEnumerable<VatAccountAmount> fiscalYearVatAmounts,
        IEnumerable<SavedVatReport> savedVatReports,
        VatPeriod? selectedVatPeriod,
        Currency requestedCurrency,
        Currency tenantCurrency)
    {
        // No correction when there is no matching period or when the helper rules out subtracting
        // earlier reports for these settings and this currency.
        if (selectedVatPeriod is null ||
            !VatReportingHelper.ShouldSubtractPreviousVatReports(vatSettings, selectedVatPeriod, requestedCurrency))
        {
            return VatControlTotalAmount.Empty;
        }

        // Reconciliation periods never carry a correction.
        if (selectedVatPeriod.IsReconciliation)
        {
            return VatControlTotalAmount.Empty;
        }

        // A null range means there are no earlier periods to compare against.
        var previousPeriodsRange = selectedVatPeriod.GetPreviousPeriodsRange();
        if (previousPeriodsRange is null)
        {
            return VatControlTotalAmount.Empty;
        }

        // Keeps saved reports whose date range lies inside the previous-periods range. With none
        // saved there is nothing to compare, so the result is Empty.
        var previousSavedVatReports = savedVatReports
            .Where(x => previousPeriodsRange.Contains(x.DateRange))
            .ToArray();

        if (previousSavedVatReports.Length == 0)
        {
            return VatControlTotalAmount.Empty;
        }

        // Filtered by currency only, not by date; the previous-periods range is passed to
        // FromVatAccountAmounts together with these amounts.
        var previousPeriodsVatAccountAmounts = fiscalYearVatAmounts.Where(x => VatReportingCalculation.ShouldIncludeAmountForCurrency(x, requestedCurrency)).ToArray();
        // The posted amounts and the saved reports are each built into a VatReport with the same
        // simplified and rounding settings, so their final results are comparable.
        var previousPeriodsVatReport = VatReport.Create(
            VatReportPeriodGroups.FromVatAccountAmounts(previousPeriodsRange, vatDefinitionResolver, previousPeriodsVatAccountAmounts, vatSettings.Simplified).Groups,
            vatSettings.Simplified,
            vatSettings.SwissRounded,
            false);
        var previousSavedPeriodsVatReport = VatReport.Create(
            VatReportPeriodGroups.FromSavedVatReports(previousPeriodsRange, previousSavedVatReports).Groups,
            vatSettings.Simplified,
            vatSettings.SwissRounded,
            false);

        // Example: a recalculated final VAT of 500 against 480 in the saved reports gives 20,
        // which is then projected from the tenant currency into the requested one.
        var differenceAmount = previousPeriodsVatReport.FinalVatResult.Amount - previousSavedPeriodsVatReport.FinalVatResult.Amount;
        var difference = VatReportingCalculation.ProjectAmount(differenceAmount, requestedCurrency, tenantCurrency);
        // Under simplified settings a zero net difference counts as no correction. That also hides
        // the Difference total and, with simplified settings, the GrandTotal.
        if (vatSettings.Simplified && difference.NetAmount.Value == decimal.Zero)
        {
            return VatControlTotalAmount.Empty;
        }

        return new VatControlTotalAmount(difference.NetAmount.Value, difference.VatAmount.Value);
    }

    /// <summary>
    /// Copies the net and VAT amounts of a section total into the type used by the totals
    /// arithmetic.
    /// </summary>
    private static VatControlTotalAmount ToControlTotalAmount(VatControlAmount amount)
        => new(amount.NetAmount, amount.VatAmount);
}
