using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Fa.BuildingBlocks.Presets;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

/// <summary>
/// Base class for all presets related to a <see cref="ChartOfAccounts">Chart of accounts</see>.
/// </summary>
/// <seealso cref="BaseReportPresets"/>
public abstract class BaseCoaReportPresets: BaseReportPresets
{
    /// <summary>
    /// Gets or sets the identifier used to reference the Chart of Accounts
    /// associated with the current context.
    /// </summary>
    [StructuredJsonPath("chartOfAccountsId")]
    public int CoaFID { get; set; }

    /// <summary>
    /// Gets or sets the identifier used to determine a reference to the chart of accounts view for account grouping.
    /// </summary>
    [StructuredJsonPath("chartOfAccountsViewId")]
    public int CoaViewFID { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for the account area.
    /// </summary>
    /// <remarks>
    /// This property is used to associate the entity with a specific account area.
    /// Ensure that the value corresponds to a valid account area identifier.
    /// </remarks>
    [StructuredJsonPath("accountAreaId")]
    public int AccAreaFID { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed before the level 1 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level1.startTitle")]
    public bool TitleBefore1 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed before the level 2 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level2.startTitle")]
    public bool TitleBefore2 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed before the level 3 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level3.startTitle")]
    public bool TitleBefore3 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed before the level 4 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level4.startTitle")]
    public bool TitleBefore4 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed before the level 5 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level5.startTitle")]
    public bool TitleBefore5 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed after the level 1 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level1.endTitle")]
    public bool TitleAfter1 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed after the level 2 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level2.endTitle")]
    public bool TitleAfter2 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed after the level 3 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level3.endTitle")]
    public bool TitleAfter3 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed after the level 4 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level4.endTitle")]
    public bool TitleAfter4 { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a title is displayed after the level 5 group(s).
    /// True: title is displayed.
    /// False: title is not displayed.
    /// </summary>
    [StructuredJsonPath("groupTitles.level5.endTitle")]
    public bool TitleAfter5 { get; set; }

    /// <summary>
    /// Gets or sets an additional title that is displayed above the report.
    /// </summary>
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    /// <summary>
    /// Runs after the base reset, so these chart-of-accounts defaults apply on top of the general
    /// report defaults, and subclasses can in turn override them.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        // Must come first so the general defaults and the stored context are in place before the
        // values below are set.
        base.OnReset(presetsContext);

        // predefined
        CoaFID = -1;
        // -1 means no chart of accounts, view or account area is selected yet. The real
        // identifiers come later from saved settings merged in GetMergedDictionary.
        CoaViewFID = -1;
        AccAreaFID = -1;

        // By default only level 1 shows a title before its groups, while every level shows a
        // closing title after them.
        TitleBefore1 = true;
        TitleBefore2 = false;
        TitleBefore3 = false;
        TitleBefore4 = false;
        TitleBefore5 = false;

        TitleAfter1 = true;
        TitleAfter2 = true;
        TitleAfter3 = true;
        TitleAfter4 = true;
        TitleAfter5 = true;

        // Set to an empty string rather than null so that ConvertToDictionary, which skips null
        // values, still emits an additionalTitle key.
        AdditionalTitle = string.Empty;
    }
}
