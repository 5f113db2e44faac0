/*
 * General-ledger statement preset filtered by project. It has the same shape as
 * GlCostCenterStatement, but its JSON paths are filters.projectIds, filters.allProjects and
 * formatting.newPagePerProject. A reset selects all projects with an empty list. Building the
 * dictionary clears the list when the all switch is set.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

internal class GlProjectStatement : BaseGlStatement
{
    /// <summary>
    ///     Include Empty
    /// </summary>
    [StructuredJsonPath("display.includeEmpty")]
    public bool IncludeEmpty { get; set; }

    /// <summary>
    ///     New Page For Each Project
    /// </summary>
    [StructuredJsonPath("formatting.newPagePerProject")]
    public bool NewPagePerProject { get; set; }

    /// <summary>
    ///     Accounts Suppress No Booking
    /// </summary>
    [StructuredJsonPath("accounts.hideInvisibleAccounts")]
    public bool SuppressInvisible { get; set; }

    /// <summary>
    ///     Include Detail
    /// </summary>
    [StructuredJsonPath("display.withDetail")]
    public bool WithDetail { get; set; }

    /// <summary>
    ///     Project FIDs
    /// </summary>
    [StructuredJsonPath("filters.projectIds")]
    public int[] CostCenterFIDs { get; set; } = [];

    /// <summary>
    ///     All Projects
    /// </summary>
    [StructuredJsonPath("filters.allProjects")]
    public bool AllCostCenters { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        IncludeEmpty = false;
        NewPagePerProject = true;
        SuppressInvisible = true;
        WithDetail = true;
        CostCenterFIDs = [];
        // The properties keep their cost-center names, so the dictionary keys below are
        // CostCenterFIDs and AllCostCenters even though the stored JSON uses project paths.
        AllCostCenters = true;
    }

    protected override void OnFinalizeDictionary(IDictionary<string, object> presetsDictionary)
    {
        // The lookup throws if the key is missing or the value is not a bool. When all projects
        // are selected, any explicit IDs are dropped.
        if ((bool)presetsDictionary["AllCostCenters"])
        {
            presetsDictionary["CostCenterFIDs"] = new int[] { };
        }
        
        // This runs after the clearing, so the base step sees the emptied list.
        base.OnFinalizeDictionary(presetsDictionary);
    }

    protected override void OnMigrateLegacyValues(
        IDictionary<string, object> legacyValues,
        ILegacyPresetMigrationContext context)
    {
        // Same helper as GlCostCenterStatement, called with true instead of false.
        CostCenterRangeMigration.Apply(legacyValues, context, true);
    }
}
