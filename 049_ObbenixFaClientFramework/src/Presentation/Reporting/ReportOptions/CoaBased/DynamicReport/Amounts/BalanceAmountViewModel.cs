/*
 * Balance column of a dynamic report that adds a carry-forward flag to the base column settings.
 * The flag is stored in the shared options under "columnIsCF" plus the column number, and it picks
 * the balance or balance carry-forward caption.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

public class BalanceAmountViewModel : BaseAmountViewModel
{
    public BalanceAmountViewModel(DynamicOptionsViewModel options, int amountNumber) : base(options, amountNumber)
    {
        Description = GetDescription();
    }
    
    public override ColumnType Type => ColumnType.Balance;

    [Reactive]
    public bool IsBalanceCF { get; set; }

    protected override string GetDescription()
    {
        if(!IsBalanceCF)
        {
            return ReportingLocalization.PeriodType_Balance;
        }

        return ReportingLocalization.PeriodType_BalanceCF;
    }

    protected override void OnAssignOptions(DynamicOptionsViewModel options, int index) =>
        IsBalanceCF = (bool)options["columnIsCF" + index]!;

    protected override void OnApply(DynamicOptionsViewModel options, int index)
    {
        options["columnIsCF" + index] = IsBalanceCF;
        Description = GetDescription();
    }

    protected override void OnAddOptionNamePrefixes(List<string> namePrefixes) => 
        namePrefixes.Add("columnIsCF");
}
