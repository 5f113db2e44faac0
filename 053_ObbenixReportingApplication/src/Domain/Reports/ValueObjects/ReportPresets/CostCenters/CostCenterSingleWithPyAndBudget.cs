using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

/// <summary>
/// Preset for one cost center that also carries a previous-year period and a budget period
/// alongside the main period.
/// </summary>
internal class CostCenterSingleWithPyAndBudget : BaseCostCenters
{
    /// <summary>
    ///     Use Setting For Previous Year
    /// </summary>
    [StructuredJsonPath("previousPeriod.useCustom")]
    public bool UseForPreviousYear { get; set; }

    /// <summary>
    ///     Cost Center 1
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter1")]
    public int CostCenter1 { get; set; }
        
    /// <summary>
    ///     Date From
    /// </summary>
    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    /// <summary>
    ///     Date Until
    /// </summary>
    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }

    /// <summary>
    ///     Previous Year Date From
    /// </summary>
    [StructuredJsonPath("previousPeriod.dateFrom")]
    public DateOnly PrevDateFrom { get; set; }

    /// <summary>
    ///     Previous Year Date Until
    /// </summary>
    [StructuredJsonPath("previousPeriod.dateTo")]
    public DateOnly PrevDateUntil  { get; set; }

    /// <summary>
    ///     Budget FID
    /// </summary>
    [StructuredJsonPath("budget.budgetId")]
    public int BudgetFID { get; set; }

    /// <summary>
    ///     Budget Date From
    /// </summary>
    [StructuredJsonPath("budget.dateFrom")]
    public DateOnly BudgetDateFrom { get; set; }

    /// <summary>
    ///     Budget Date Until
    /// </summary>
    [StructuredJsonPath("budget.dateTo")]
    public DateOnly BudgetDateUntil { get; set; }

    /// <summary>
    /// Unlike the other single presets, the previous-year setting is on by default. Both the budget
    /// period and the main period start as the current fiscal year.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        UseForPreviousYear = true;
        CostCenter1 = -1;
        // -1 marks that no budget is selected.
        BudgetFID = -1;
        // The previous period comes from the fiscal year before the current one, looked up in the
        // context's FiscalYears list. For example, if the current year is 2024-01-01..2024-12-31
        // and the list contains 2023, PrevDateFrom and PrevDateUntil become
        // 2023-01-01..2023-12-31.
        var prevFy = FiscalYear.GetPrevFiscalYear(presetsContext.CurrentFiscalYear, presetsContext.FiscalYears);
        PrevDateFrom = prevFy.DateFrom;
        PrevDateUntil = prevFy.DateUntil;
        BudgetDateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        BudgetDateUntil = presetsContext.CurrentFiscalYear.DateUntil;
    }
}
