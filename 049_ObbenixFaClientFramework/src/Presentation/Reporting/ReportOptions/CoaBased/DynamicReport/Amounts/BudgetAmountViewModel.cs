/*
 * A budget column: it takes all budget loading, selection and option handling from the budget base
 * and only reports its column type.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

public class BudgetAmountViewModel : BaseAmountWithBudgetViewModel
{
    public BudgetAmountViewModel(DynamicOptionsViewModel options, int amountNumber) : base(options, amountNumber)
    {
    }

    public override ColumnType Type => ColumnType.Budget;
}
