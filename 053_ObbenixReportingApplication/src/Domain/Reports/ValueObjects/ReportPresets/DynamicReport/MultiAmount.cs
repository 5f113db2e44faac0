using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.DynamicReport;

/// <summary>
/// Preset for a three-column amount report. Column 1 (index 0) may be a cash flow balance, column 2
/// may carry a budget, and column 3 may hold a formula. Each property is stored under the JSON path
/// named in its attribute.
/// </summary>
internal class MultiAmount : CoaReportPresets
{
    /// <summary>
    ///     Column 1: Date From Joker
    /// </summary>
    [StructuredJsonPath("columns.column0.dateFromJoker")]
    public string DateFromJoker0 { get; set; }

    /// <summary>
    ///     Column 1: Date Until Joker
    /// </summary>
    [StructuredJsonPath("columns.column0.dateToJoker")]
    public string JockerUntil0 { get; set; }

    /// <summary>
    ///     Column 1: Balance Title
    /// </summary>
    [StructuredJsonPath("columns.column0.balanceTitle")]
    public string BalanceTitle0 { get; set; }

    /// <summary>
    ///     Column 1: Profit and Loss Title
    /// </summary>
    [StructuredJsonPath("columns.column0.profitLossTitle")]
    public string PLTitle0 { get; set; }

    /// <summary>
    ///     Column 1: Include Comparison
    /// </summary>
    [StructuredJsonPath("columns.column0.includeComparison")]
    public bool InclCompare0 { get; set; }

    /// <summary>
    ///     Column 1: Is Balance Cash Flow
    /// </summary>
    [StructuredJsonPath("columns.column0.isBalanceCashFlow")]
    public bool IsBalanceCF0 { get; set; }

    /// <summary>
    ///     Column 2: Date From Joker
    /// </summary>
    [StructuredJsonPath("columns.column1.dateFromJoker")]
    public string DateFromJoker1 { get; set; }

    /// <summary>
    ///     Column 2: Date Until Joker
    /// </summary>
    [StructuredJsonPath("columns.column1.dateToJoker")]
    public string JockerUntil1 { get; set; }

    /// <summary>
    ///     Column 2: Balance Title
    /// </summary>
    [StructuredJsonPath("columns.column1.balanceTitle")]
    public string BalanceTitle1 { get; set; }

    /// <summary>
    ///     Column 2: Profit and Loss Title
    /// </summary>
    [StructuredJsonPath("columns.column1.profitLossTitle")]
    public string PLTitle1 { get; set; }

    /// <summary>
    ///     Column 2: Include Comparison
    /// </summary>
    [StructuredJsonPath("columns.column1.includeComparison")]
    public bool InclCompare1 { get; set; }

    /// <summary>
    ///     Column 2: Current Budget FID
    /// </summary>
    [StructuredJsonPath("columns.column1.currentBudgetId")]
    public int CurrentBudgetFID1 { get; set; }

    /// <summary>
    ///     Column 3: Date From Joker
    /// </summary>
    [StructuredJsonPath("columns.column2.dateFromJoker")]
    public string DateFromJoker2 { get; set; }

    /// <summary>
    ///     Column 3: Date Until Joker
    /// </summary>
    [StructuredJsonPath("columns.column2.dateToJoker")]
    public string JockerUntil2 { get; set; }

    /// <summary>
    ///     Column 3: Balance Title
    /// </summary>
    [StructuredJsonPath("columns.column2.balanceTitle")]
    public string BalanceTitle2 { get; set; }

    /// <summary>
    ///     Column 3: Profit and Loss Title
    /// </summary>
    [StructuredJsonPath("columns.column2.profitLossTitle")]
    public string PLTitle2 { get; set; }

    /// <summary>
    ///     Column 3: Include Comparison
    /// </summary>
    [StructuredJsonPath("columns.column2.includeComparison")]
    public bool InclCompare2 { get; set; }

    /// <summary>
    ///     Column 3: Formula
    /// </summary>
    [StructuredJsonPath("columns.column2.formula")]
    public string Formula2 { get; set; }

    /// <summary>
    ///     Column 3: Is Percentage
    /// </summary>
    [StructuredJsonPath("columns.column2.isPercentage")]
    public bool IsPercentage2 { get; set; }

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
    ///     Show Account Percentage
    /// </summary>
    [StructuredJsonPath("display.showAccountPercentage")]
    public bool ShowAccPercentage { get; set; }

    /// <summary>
    ///     Include Empty Item
    /// </summary>
    [StructuredJsonPath("accounts.showEmptyItems")]
    public bool InclEmptyItem { get; set; }

    /// <summary>
    /// Resets every column to the open date jokers, with empty titles and no comparison.
    /// IsPercentage2 is not set here, so it keeps whatever value the base reset or the property
    /// default leaves.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        // The base reset runs first, so the values assigned below override anything it sets for
        // the same properties.
        base.OnReset(presetsContext);
        InclZeroGroup = true;
        InclZeroCounterResult = true;
        InclZeroAccount = false;
        ShowAccPercentage = true;
        InclEmptyItem = false;
        // The jokers "<.<.<" and ">.>.>" are kept as literal strings. Each column gets the same
        // pair, so all three columns start with the same date range.
        DateFromJoker0 = "<.<.<";
        JockerUntil0 = ">.>.>";
        BalanceTitle0 = string.Empty;
        PLTitle0 = string.Empty;
        InclCompare0 = false;
        IsBalanceCF0 = false;
        DateFromJoker1 = "<.<.<";
        JockerUntil1 = ">.>.>";
        BalanceTitle1 = string.Empty;
        PLTitle1 = string.Empty;
        InclCompare1 = false;
        // -1 marks that no budget is selected for column 2.
        CurrentBudgetFID1 = -1;
        DateFromJoker2 = "<.<.<";
        JockerUntil2 = ">.>.>";
        BalanceTitle2 = string.Empty;
        PLTitle2 = string.Empty;
        InclCompare2 = false;
        Formula2 = string.Empty;
        // InclEmptyItem is assigned a second time with the same value, so it ends up false either
        // way.
        InclEmptyItem = false;
    }
}
