/*
 * Binds each report option subcontrol to the cost center view model when the view activates,
 * covering period, chart of accounts, group titles, other options, header and footer, budget and
 * cost center, and registers every binding with the same disposables so all end with that
 * activation.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter;

public partial class CostCenterSingleWithPyNdBudgetView
    : CostCenterSingleWithPyNdBudgetViewBase, IViewFor<CostCenterSingleWithPyAndBudgetViewModel>
{
    public CostCenterSingleWithPyNdBudgetView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Each binding below reads ViewModel, so activation stops here with ArgumentNullException
        // before any control is bound.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);

        coaSelectionControl.Bind(ViewModel, disposables);

        coaGroupHeaderControl.Bind(ViewModel, disposables);

        baseOptionsControl.Bind(ViewModel, disposables);

        titleOptionsControl.Bind(ViewModel, disposables);

        // Budget takes its own date range, separate from the report period, and a selector that
        // points it at the Budgets property.
        budgetControl.Bind<CostCenterSingleWithPyAndBudgetViewModel>(
            ViewModel,
            ViewModel.BudgetDateRange,
            x => x.Budgets,
            disposables
        );

        costCenterControl.Bind(ViewModel, disposables, "costCenter1");

        base.OnWhenActivated(disposables);
    }
}
