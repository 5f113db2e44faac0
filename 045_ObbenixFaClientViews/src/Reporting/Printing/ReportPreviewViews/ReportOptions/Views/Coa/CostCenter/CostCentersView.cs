/*
 * Code-behind for a cost-center report options view: on activation it binds its designer-created
 * section controls to the view model, registering each binding in the activation's disposables.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter;

public partial class CostCentersView : CostCentersViewBase
{
    public CostCentersView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation requires an assigned view model; it throws here, before any control is bound.
        ArgumentNullException.ThrowIfNull(ViewModel);

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        coaSelectionControl.Bind(ViewModel, disposables);
        coaGroupHeaderControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        costCenterControl.Bind(ViewModel,
                               disposables,
                               "costCenter1",
                               "costCenter2",
                               "costCenter3",
                               "costCenter4",
                               "costCenter5",
                               "costCenter6",
                               "costCenter7");

        // The base activation runs only after every section control is bound.
        base.OnWhenActivated(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        // Managed components are released only when disposing is true. The null check is needed
        // because InitializeComponent never assigns components.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
