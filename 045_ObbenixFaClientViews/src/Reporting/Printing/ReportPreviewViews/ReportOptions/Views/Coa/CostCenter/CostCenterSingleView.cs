/*
 * Binds the options sections of a single-cost-center report view to its view model on activation.
 * Each section control receives the same CompositeDisposable, so all their subscriptions can be
 * released together.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter;

public partial class CostCenterSingleView : CostCenterSingleViewBase
{

    public CostCenterSingleView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation fails here when no ViewModel is assigned, before any section is bound.
        ArgumentNullException.ThrowIfNull(ViewModel);

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        coaSelectionControl.Bind(ViewModel, disposables);
        coaGroupHeaderControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        costCenterControl.Bind(ViewModel, disposables, "costCenter1");

        base.OnWhenActivated(disposables);
    }
}
