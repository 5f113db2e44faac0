using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

/// <summary>
/// Adds the account visibility options shared by the balance sheet, period comparison and liquidity
/// presets.
/// </summary>
internal class CoaReportPresets: BaseCoaReportPresets
{
    /// <summary>
    /// Show invisible accounts.
    /// True: show accounts which are marked as invisible.
    /// False: don't show those accounts.
    /// </summary>
    [StructuredJsonPath("accounts.showInvisibleAccounts")]
    public bool InclInvisibleItem { get; set; }

    /// <summary>
    /// Show inactive accounts.
    /// True: show accounts which are marked as inactive.
    /// False: don't show those accounts.
    /// </summary>
    [StructuredJsonPath("accounts.showInactiveAccounts")]
    public bool IncludeInactive { get; set; }

    /// <summary>
    /// Show account codes as column in the report.
    /// True: show accounts codes as separate column.
    /// False: don't show the account codes.
    /// </summary>
    [StructuredJsonPath("accounts.showAccountCode")]
    public bool InclAccountCode { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        // Chains to BaseCoaReportPresets so the chart identifiers and titles are reset before the
        // account options.
        base.OnReset(presetsContext);

        // predefined
        InclInvisibleItem = false;
        IncludeInactive = false;
        // Account codes are shown by default, while invisible and inactive accounts are hidden.
        InclAccountCode = true;
    }
}
