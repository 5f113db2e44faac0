/*
 * General-ledger statement preset filtered by cost center. Besides the period from
 * BaseGlStatement, it holds display flags, an explicit list of cost-center IDs and an
 * all-cost-centers switch. A reset selects all cost centers and leaves the list empty. When the
 * preset is turned into a dictionary, the switch clears the list before the base step runs. Legacy
 * values are converted by CostCenterRangeMigration.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

internal class GlCostCenterStatement : BaseGlStatement
{
    /// <summary>
    ///     Include Empty
    /// </summary>
    [StructuredJsonPath("display.includeEmpty")]
    public bool IncludeEmpty { get; set; }

    /// <summary>
    ///     New Page For Each Cost Center
    /// </summary>
    [StructuredJsonPath("formatting.newPagePerCostCenter")]
    public bool NewPagePerCostCenter { get; set; }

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
    ///     Cost Center FIDs
    /// </summary>
    [StructuredJsonPath("filters.costCenterIds")]
    public int[] CostCenterFIDs { get; set; } = [];

    /// <summary>
    ///     All Cost Centers
    /// </summary>
    [StructuredJsonPath("filters.allCostCenters")]
    public bool AllCostCenters { get; set; }
    
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        IncludeEmpty = false;
        NewPagePerCostCenter = true;
        SuppressInvisible = true;
        WithDetail = true;
        // A reset gives a new empty array rather than keeping the previous list.
        CostCenterFIDs = [];
        AllCostCenters = true;
    }

    protected override void OnFinalizeDictionary(IDictionary<string, object> presetsDictionary)
    {
        // The dictionary is keyed by property name, not JSON path. The indexer throws if
        // AllCostCenters is missing, and the unboxing cast throws if the value is not a bool.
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
        // Migration is handed entirely to the shared helper; GlProjectStatement differs only by
        // passing true here.
        CostCenterRangeMigration.Apply(legacyValues, context, false);
    }
}
