/*
 * A formula column: it keeps a formula text and a percentage flag, stores them under
 * "columnFormula" and "columnIsPercentage" plus the column index, and uses the formula text alone
 * as its description.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

public class FormulaAmountViewModel : BaseAmountViewModel
{
    /// <summary>
    /// Mathematische Funktion
    /// </summary>
    [Reactive]
    public string? Formula { get; set; }

    /// <summary>
    /// Prozentajnzeige des Ergebnisses
    /// </summary>
    [Reactive]
    public bool IsPercentage { get; set; }


    public FormulaAmountViewModel(DynamicOptionsViewModel options, int amountNumber) : base(options, amountNumber)
    {
        // Starts as an empty string, so the initial description is "" rather than derived from
        // null.
        Formula = string.Empty;
        Description = GetDescription();

        // Emits at once and on every change of either property; a change to IsPercentage also
        // re-sets the description, though the text does not depend on it.
        this.WhenAnyValue(x => x.Formula, x => x.IsPercentage).Subscribe(x =>
        {
            Description = GetDescription();
        });
    }

    protected override string GetDescription()
    {
        return Formula ?? "";
    }

    public override ColumnType Type => ColumnType.Formula;

    protected override void OnAssignOptions(DynamicOptionsViewModel options, int index)
    {
        Formula = (string)options[$"columnFormula{index}"];
        // A direct cast, so it throws if the stored value is not a boxed bool.
        IsPercentage = (bool)options[$"columnIsPercentage{index}"];
    }

    protected override void OnApply(DynamicOptionsViewModel options, int index)
    {
        options[$"columnFormula{index}"] = Formula!;
        options[$"columnIsPercentage{index}"] = IsPercentage;
    }

    protected override void OnAddOptionNamePrefixes(List<string> namePrefixes)
    {
        namePrefixes.Add("columnFormula");
        // The two prefixes match the keys used in OnAssignOptions and OnApply.
        namePrefixes.Add("columnIsPercentage");
    }
}
