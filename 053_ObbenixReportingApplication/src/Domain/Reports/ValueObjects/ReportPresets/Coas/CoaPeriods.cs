using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

/// <summary>
/// Three comparison periods, each with a fiscal year, balance flags, a budget and a date range. The
/// numbered date keys (dateFrom1..3, dateUntil1..3) are clamped to the known fiscal years in
/// BaseReportPresets.OnFinalizeDictionary.
/// </summary>
internal class CoaPeriods: CoaReportPresets
{
    //⚠️*** BE AWARE To NOT TOUCH THESE HARDCODED HASHKEY NAMES! ***⚠️
    // Any change here will break old clients

    #region AccountBalanceData

    /// <summary>
    /// Period 1
    /// </summary>
    [StructuredJsonPath("period1.fiscalYearId")]
    public int FirstFiscalYearFID { get; set; }

    /// <summary>
    /// Period 1
    /// </summary>
    [StructuredJsonPath("period1.isBalance")]
    public bool IsBalance1 { get; set; }

    /// <summary>
    /// Period 1
    /// </summary>
    [StructuredJsonPath("period1.isBalanceCashFlow")]
    public bool IsBalanceCF1 { get; set; }

    /// <summary>
    /// Period 1
    /// </summary>
    [StructuredJsonPath("period1.budgetId")]
    public int FirstBudgetFID { get; set; }

    /// <summary>
    /// Period 1
    /// </summary>
    [StructuredJsonPath("period1.dateFrom")]
    public DateOnly DateFrom1 { get; set; }

    /// <summary>
    /// Period 1
    /// </summary>
    [StructuredJsonPath("period1.dateTo")]
    public DateOnly DateUntil1 { get; set; }

    /// <summary>
    /// Period 2
    /// </summary>
    [StructuredJsonPath("period2.fiscalYearId")]
    public int SecondFiscalYearFID { get; set; }

    /// <summary>
    /// Period 2
    /// </summary>
    [StructuredJsonPath("period2.isBalance")]
    public bool IsBalance2 { get; set; }

    /// <summary>
    /// Period 2
    /// </summary>
    [StructuredJsonPath("period2.isBalanceCashFlow")]
    public bool IsBalanceCF2 { get; set; }

    /// <summary>
    /// Period 2
    /// </summary>
    [StructuredJsonPath("period2.budgetId")]
    public int SecondBudgetFID { get; set; }

    /// <summary>
    /// Period 2
    /// </summary>
    [StructuredJsonPath("period2.dateFrom")]
    public DateOnly DateFrom2 { get; set; }

    /// <summary>
    /// Period 2
    /// </summary>
    [StructuredJsonPath("period2.dateTo")]
    public DateOnly DateUntil2 { get; set; }

    /// <summary>
    /// Period 3
    /// </summary>
    [StructuredJsonPath("period3.fiscalYearId")]
    public int ThirdFiscalYearFID { get; set; }

    /// <summary>
    /// Period 3
    /// </summary>
    [StructuredJsonPath("period3.isBalance")]
    public bool IsBalance3 { get; set; }

    /// <summary>
    /// Period 3
    /// </summary>
    [StructuredJsonPath("period3.isBalanceCashFlow")]
    public bool IsBalanceCF3 { get; set; }

    /// <summary>
    /// Period 3
    /// </summary>
    [StructuredJsonPath("period3.budgetId")]
    public int ThirdBudgetFID { get; set; }

    /// <summary>
    /// Period 3
    /// </summary>
    [StructuredJsonPath("period3.dateFrom")]
    public DateOnly DateFrom3 { get; set; }

    /// <summary>
    /// Period 3
    /// </summary>
    [StructuredJsonPath("period3.dateTo")]
    public DateOnly DateUntil3 { get; set; }

    /// <summary>
    /// Show zero balance group.
    /// True: show groups which show zero balance.
    /// False: don't show those groups.
    /// </summary>
    [StructuredJsonPath("groups.showZeroBalanceGroups")]
    public bool InclZeroGroup { get; set; }

    /// <summary>
    /// Show zero balance counter result.
    /// True: show counter results which show zero balance.
    /// False: don't show those results.
    /// </summary>
    [StructuredJsonPath("counters.showZeroBalanceCounters")]
    public bool InclZeroCounterResult { get; set; }

    /// <summary>
    /// Show zero balance accounts.
    /// True: show accounts which show zero balance.
    /// False: don't show those accounts.
    /// </summary>
    [StructuredJsonPath("accounts.showZeroBalanceAccounts")]
    public bool InclZeroAccount { get; set; }

    /// <summary>
    /// Show empty items, which match specific criteria.
    /// True: show empty item.
    /// False: don't show empty item.
    /// </summary>
    [StructuredJsonPath("accounts.showEmptyItems")]
    public bool InclEmptyItem { get; set; }
    #endregion AccountBalanceData

    /// <summary>
    /// Every period starts out identical and covers the whole current fiscal year. Callers
    /// differentiate the periods through saved settings.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        // Sets the chart-of-accounts and base defaults first, so the period values below are the
        // last ones written.
        base.OnReset(presetsContext);

        IsBalance1 = true;
        IsBalanceCF1 = false;
        // Taken from the context on every reset, so the default always follows whichever fiscal
        // year is current.
        FirstFiscalYearFID = presetsContext.CurrentFiscalYear.Id;
        // -1 means no budget is selected for the period.
        FirstBudgetFID = -1;
        DateFrom1 = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil1 = presetsContext.CurrentFiscalYear.DateUntil;

        IsBalance2 = true;
        IsBalanceCF2 = false;
        SecondFiscalYearFID = presetsContext.CurrentFiscalYear.Id;
        SecondBudgetFID = -1;
        DateFrom2 = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil2 = presetsContext.CurrentFiscalYear.DateUntil;

        IsBalance3 = true;
        IsBalanceCF3 = false;
        ThirdFiscalYearFID = presetsContext.CurrentFiscalYear.Id;
        ThirdBudgetFID = -1;
        DateFrom3 = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil3 = presetsContext.CurrentFiscalYear.DateUntil;

        // Zero-balance groups and counter results are shown by default, but zero-balance accounts
        // and empty items are hidden.
        InclZeroGroup = true;
        InclZeroCounterResult = true;
        InclZeroAccount = false;
        InclEmptyItem = false;
    }
}
