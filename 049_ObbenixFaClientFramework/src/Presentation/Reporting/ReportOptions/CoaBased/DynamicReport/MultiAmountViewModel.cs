/*
 * Offers balance, budget and formula columns for a dynamic report. Each create command passes a
 * new column for the next free slot, AmountValues.Count + 1, to AddNewViewModel, which shows it
 * and adds it only on OK. GetColumnCommandInfos exposes these commands with localized labels. When
 * the list is rebuilt from saved options, CreateAmountByType maps each stored ColumnType back to
 * the same three classes.
 */
using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport;

public class MultiAmountViewModel : BaseMultiAmountViewModel
{
    public ReactiveCommand<Unit, Unit> CreateBalance { get; }
    public ReactiveCommand<Unit, Unit> CreateBudget { get; }
    public ReactiveCommand<Unit, Unit> CreateFormula { get; }

    public MultiAmountViewModel()
    {
        CreateBalance = ReactiveCommand.CreateFromTask(async () =>
        {
            // The slot number is read when the factory runs, so it reflects the list size at that
            // moment.
            await AddNewViewModel(() => new BalanceAmountViewModel(Options, AmountValues.Count + 1));
        });

        CreateBudget = ReactiveCommand.CreateFromTask(async () =>
        {
            await AddNewViewModel(() => new BudgetAmountViewModel(Options, AmountValues.Count + 1));
        });
        CreateFormula = ReactiveCommand.CreateFromTask(async () =>
        {
            await AddNewViewModel(() => new FormulaAmountViewModel(Options, AmountValues.Count + 1));
        });
    }

    public override IReadOnlyList<AddColumnCommandInfo> GetColumnCommandInfos() =>
    [
        new AddColumnCommandInfo(
            ReportingLocalization.DynamicReportAddColumn_Balance,
            CreateBalance),
        new AddColumnCommandInfo(
            ReportingLocalization.DynamicReportAddColumn_Budget,
            CreateBudget),
        new AddColumnCommandInfo(
            ReportingLocalization.DynamicReportAddColumn_Formula,
            CreateFormula),
    ];

    /// <summary>
    /// Called while rebuilding from saved options, with index being the slot that the column's
    /// options are stored under. Any type other than the three handled here throws
    /// InvalidOperationException.
    /// </summary>
    protected override BaseAmountViewModel CreateAmountByType(ColumnType type, int index)
    {
        if (type == ColumnType.Balance)
        {
            return this.CreateViewModel(() => new BalanceAmountViewModel(Options, index));
        }

        if (type == ColumnType.Budget)
        {
            return this.CreateViewModel(() => new BudgetAmountViewModel(Options, index));
        }

        if (type == ColumnType.Formula)
        {
            return this.CreateViewModel(() => new FormulaAmountViewModel(Options, index));
        }

        throw new InvalidOperationException($"Unknown column type: {type}");
    }
}
