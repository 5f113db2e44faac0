using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.BalanceSheet;

/// <summary>
/// Repeats the zero and empty item options of CoaPeriods, but with a single period instead of
/// three.
/// </summary>
internal abstract class BalanceSheetPresetsBase: CoaReportPresets
{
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

    /// <summary>
    /// Show account code.
    /// True: show account code.
    /// False: don't show.
    /// </summary>
    [StructuredJsonPath("accounts.includeAccountCode")]
    public bool InclAccountCode { get; set; }

    /// <summary>
    /// Gets or sets the start date for the date period.
    /// </summary>
    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    /// <summary>
    /// Gets or sets the end date for the date period.
    /// </summary>
    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }

    /// <summary>
    /// Sets InclAccountCode to true again, which CoaReportPresets already did. This property hides
    /// the inherited one and is stored under a different path.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        InclAccountCode = true;
        InclZeroGroup = true;
        InclZeroCounterResult = true;
        InclZeroAccount = false;
        InclEmptyItem = false;

        // Set default values from the current fiscal year
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        // Defaults to the full current fiscal year. After merging, the dateFrom/dateUntil keys are
        // clamped to the range of all fiscal years.
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
    }
}
