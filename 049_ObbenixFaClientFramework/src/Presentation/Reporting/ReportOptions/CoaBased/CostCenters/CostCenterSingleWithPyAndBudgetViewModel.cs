/*
 * Options for a single cost center report that compares against the previous year and a chosen
 * budget. At construction it loads the budgets of the current fiscal year, with a NONE entry
 * always first. It keeps "budgetFID" pointing at an existing budget, falling back to the first
 * entry. A second date range, kept in its own option keys, covers the budget period.
 */
using System;
using System.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public class CostCenterSingleWithPyAndBudgetViewModel : BaseCostCentersViewModel
{
    [Reactive]
    public Fa.Client.Framework.Framework.LegacyServices.Budget[] Budgets { get; private set; }

    #region commands

    private ReactiveCommand<Unit, Unit> RefreshBudgetsCommand { get; }

    #endregion
    
    public DateRangeViewModel BudgetDateRange { get; }

    public CostCenterSingleWithPyAndBudgetViewModel()
    {
        // Starts empty so the budgetFID correction below can run before the refresh finishes
        // without a null list.
        Budgets = [];

        Options["useForPreviousYear"] = true;
        Options["costCenter1"] = -1;

        Options["budgetFID"] = -1;

        // Separate option keys keep the budget period apart from the report period used by the
        // base class.
        BudgetDateRange = new DateRangeViewModel(this, "budgetDateFrom", "budgetDateUntil");

        RefreshBudgetsCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                // The budgets are scoped to whatever fiscal year the context holds when the
                // command runs.
                var fiscalYearId = Context.CurrentFiscalYear.Id;
                var budgetService = this.GetRequiredService<Obbenix.Fa.Rest.Client.Services.Budgets.IBudgetsService>();
                var result = await budgetService.GetByFiscalYearId(fiscalYearId, CancellationToken);

                // NONE is prepended, so after a refresh the list is never empty and its first
                // entry is NONE.
                Budgets = result.Select(x => new Fa.Client.Framework.Framework.LegacyServices.Budget(x.BudgetId, x.Name, x.Comment, x.IsDefault))
                    .Prepend(Fa.Client.Framework.Framework.LegacyServices.Budget.NONE)
                    .ToArray();
            })
            .HandleExceptions(this);

        // After initialization, any budgetFID that matches no budget is replaced by the first
        // entry's id, or NONE's id when the list is empty. Example: with budgets [NONE, 7, 9],
        // setting 42 writes NONE.Id, while 9 is written back unchanged. Budget ids must be unique,
        // or SingleOrDefault throws.
        this.WhenAnyValue<int>("budgetFID")
            .Where(_ => Initialized)
            .Select(id => Budgets.SingleOrDefault(x => x.Id == id) ?? Budgets.FirstOrDefault())
            .Subscribe(x => Options["budgetFID"] = x?.Id ?? Budgets.FirstOrDefault()?.Id ?? Fa.Client.Framework.Framework.LegacyServices.Budget.NONE.Id)
            .DisposeWith(Disposables);

        // Runs the budget load as part of initialization.
        ExecInitCommand(RefreshBudgetsCommand)
            .DisposeWith(_disposables);
    }

    protected override DateRangeViewModel OnCreateDateRange()
    {
        return new DateRangeWithPreviousYearViewModel(this, "dateFrom", "dateUntil", "prevDateFrom", "prevDateUntil");
    }
}
