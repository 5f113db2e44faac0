/*
 * Column list of a dynamic report limited to cost center, cost center budget and formula columns.
 * Each add command creates a column numbered after the existing ones. CreateAmountByType rebuilds
 * stored columns of these three types.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport;

public class MultiCostCenterViewModel : BaseMultiAmountViewModel
{
    /// <summary>
    /// Open view to Create CostCenter
    /// </summary>
    public ReactiveCommand<Unit, Unit> CreateCostCenter { get; }  
    
    /// <summary>
    /// Open view to Create CostCenterBudget - Amount Column
    /// </summary>
    public ReactiveCommand<Unit, Unit> CreateCostCenterBudget { get; }
    
    /// <summary>
    /// Open view to Create Formula
    /// </summary>
    public ReactiveCommand<Unit, Unit> CreateFormula { get; } 

    public MultiCostCenterViewModel()
    {
        CreateCostCenter = ReactiveCommand.CreateFromTask(async ()
            =>
        {
            // New columns take the next 1-based number, so with two existing columns the new one
            // becomes column 3.
            await AddNewViewModel(() => new CostCenterAmountViewModel(Options, AmountValues.Count + 1));
        });

        CreateCostCenterBudget = ReactiveCommand.CreateFromTask(async ()
            =>
        {
            await AddNewViewModel(() => new CostCenterBudgetAmountViewModel(Options, AmountValues.Count + 1));
        });

        CreateFormula = ReactiveCommand.CreateFromTask(async ()
            =>
        {
            await AddNewViewModel(() => new FormulaAmountViewModel(Options, AmountValues.Count + 1));
        });
    }
    
    /// <summary>
    /// Add-column entries, each pairing a localized caption with one of the three commands.
    /// </summary>
    public override IReadOnlyList<AddColumnCommandInfo> GetColumnCommandInfos() =>
    [
        new(ReportingLocalization.DynamicReportAddColumn_CostCenter, CreateCostCenter),
        new(ReportingLocalization.DynamicReportAddColumn_CostCenterBudget, CreateCostCenterBudget),
        new(ReportingLocalization.DynamicReportAddColumn_Formula, CreateFormula)
    ];
    
    protected override BaseAmountViewModel CreateAmountByType(ColumnType type, int index)
    {
        // ColumnType is a record, so == compares Id and Name by value.
        if (type == ColumnType.CostCenter)
        {
            return this.CreateViewModel(() => new CostCenterAmountViewModel(Options, index), true);
        }
        else if (type == ColumnType.CostCenterBudget)
        {
            return this.CreateViewModel(() => new CostCenterBudgetAmountViewModel(Options, index), true);
        }
        else if (type == ColumnType.Formula)
        {
            return this.CreateViewModel(() => new FormulaAmountViewModel(Options, index), true);
        }
        
        // Balance, Budget or any other type has no view model in this list and throws.
        throw new InvalidOperationException("Unknown column type: " + type);
    }
}
