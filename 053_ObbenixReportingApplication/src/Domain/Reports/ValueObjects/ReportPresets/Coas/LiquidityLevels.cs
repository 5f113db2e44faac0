using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

/// <summary>
/// Liquidity levels configured via <see cref="ReportPreset"/>.
/// </summary>
/// <seealso cref="BaseCoaReportPresets"/>
internal class LiquidityLevels: CoaReportPresets
{
    #region Period Configuration
    /// <summary>
    /// Gets or sets the start date of the period for the report.
    /// </summary>
    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    /// <summary>
    /// Gets or sets the end date of the period for the report.
    /// </summary>
    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }
    #endregion Period Configuration

    #region Previous Period Configuration
    /// <summary>
    /// Gets or sets the start date of the previous period for the report.
    /// </summary>
    [StructuredJsonPath("previousPeriod.dateFrom")]
    public DateOnly PrevDateFrom { get; set; }

    /// <summary>
    /// Gets or sets the end date of the previous period for the report.
    /// </summary>
    [StructuredJsonPath("previousPeriod.dateTo")]
    public DateOnly PrevDateUntil { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the report should include previous year data.
    /// True: include previous year data for comparison.
    /// False: don't include previous year data.
    /// </summary>
    [StructuredJsonPath("previousPeriod.hasPreviousYear")]
    public bool HasPreviousYear { get; set; }
    #endregion Previous Period Configuration

    #region Display Options
    /// <summary>
    /// Show zero balance items.
    /// True: show items which show zero balance.
    /// False: don't show those items.
    /// </summary>
    [StructuredJsonPath("display.includeZero")]
    public bool IncludeZero { get; set; }

    /// <summary>
    /// Show empty items, which match specific criteria.
    /// True: show empty items.
    /// False: don't show empty items.
    /// </summary>
    [StructuredJsonPath("display.includeEmpty")]
    public bool IncludeEmpty { get; set; }
    #endregion Display Options

    /// <summary>
    /// The current period spans the current fiscal year. The previous period spans the fiscal year
    /// before it, if one exists.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        // Must run first so the inherited account and title defaults are set before the period
        // values.
        base.OnReset(presetsContext);

        // Set default values for the current period
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;

        // Get previous fiscal year if available
        var prevFiscalYear = FiscalYear.GetPrevFiscalYear(
            presetsContext.CurrentFiscalYear,
            presetsContext.FiscalYears);

        // Set default values for the previous period
        PrevDateFrom = prevFiscalYear.DateFrom;
        // When no earlier fiscal year exists, these come from FiscalYear.None.
        // OnFinalizeDictionary later replaces prevDateFrom/prevDateUntil with the year-long span
        // just before the current year.
        PrevDateUntil = prevFiscalYear.DateUntil;
        // The flag is recomputed in OnFinalizeDictionary under the key hasPreviousYear, so a saved
        // value cannot outlive a change in the list of fiscal years.
        HasPreviousYear = prevFiscalYear != FiscalYear.None;

        // Set display options
        IncludeZero = false;
        // Unlike the CoaPeriods defaults, zero and empty items are both hidden here.
        IncludeEmpty = false;
    }
}
