/*
 * Preset for a report on one project. It derives directly from CoaReportPresets rather than
 * BaseCostCenters, so it declares its own zero-balance and empty-item flags under the same JSON
 * paths. It has no account-code flag. A reset runs the base defaults first, then fills the period
 * from the current fiscal year and sets the flags.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

internal class ProjectsSingle : CoaReportPresets
{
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
    ///     Project
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter1")]
    public int CostCenter1 { get; set; }

    /// <summary>
    ///     Include Zero Balance Group
    /// </summary>
    [StructuredJsonPath("groups.showZeroBalanceGroups")]
    public bool InclZeroGroup { get; set; }

    /// <summary>
    ///     Include Zero Balance Counter
    /// </summary>
    [StructuredJsonPath("counters.showZeroBalanceCounters")]
    public bool InclZeroCounterResult { get; set; }

    /// <summary>
    ///     Include Zero Balance Account
    /// </summary>
    [StructuredJsonPath("accounts.showZeroBalanceAccounts")]
    public bool InclZeroAccount { get; set; }
    
    /// <summary>
    ///     Include Empty Item
    /// </summary>
    [StructuredJsonPath("accounts.showEmptyItems")]
    public bool InclEmptyItem { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        // Zero-balance groups and counters are shown, while zero-balance accounts and empty items
        // are hidden.
        InclZeroGroup = true;
        InclZeroCounterResult = true;
        InclZeroAccount = false;
        InclEmptyItem = false;
        // The project starts at -1 rather than the int default of 0.
        CostCenter1 = -1;
    }
}
