/*
 * Shows the option panels built by InitializeComponent and, on activation, binds each panel to the
 * view model, handing every binding the activation's disposables.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter;

public partial class CostCenterSingleOnlyCcView : Reporting.ReportOptions.Views.CostCenterSingleOnlyCcViewBase
{
    public CostCenterSingleOnlyCcView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws before any panel is bound if the view is activated without a view model.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        coaSelectionControl.Bind(ViewModel, disposables);
        coaGroupHeaderControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        // Unlike the other panels, the cost center panel also receives the key "costCenter1".
        costCenterControl.Bind(ViewModel, disposables, "costCenter1");

        base.OnWhenActivated(disposables);
    }
}
