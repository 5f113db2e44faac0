using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

/// <summary>
/// Shared zero-balance and account display flags for the cost-center reports. Subclasses add their
/// own periods and cost-center selections on top of these.
/// </summary>
internal abstract class BaseCostCenters : CoaReportPresets
{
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
    ///     Include Account Code
    /// </summary>
    [StructuredJsonPath("accounts.includeAccountCode")]
    public bool InclAccountCode { get; set; }
    
    /// <summary>
    ///     Include Empty Item
    /// </summary>
    [StructuredJsonPath("accounts.showEmptyItems")]
    public bool InclEmptyItem { get; set; }

    /// <summary>
    /// By default account codes are shown, along with zero-balance groups and counters.
    /// Zero-balance accounts and empty items are hidden. Subclasses call this before setting their
    /// own defaults.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        InclAccountCode = true;
        InclZeroGroup = true;
        InclZeroCounterResult = true;
        InclZeroAccount = false;
        InclEmptyItem = false;
    }
}
