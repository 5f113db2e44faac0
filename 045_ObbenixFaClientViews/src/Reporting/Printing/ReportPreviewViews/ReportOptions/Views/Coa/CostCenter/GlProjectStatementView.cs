/*
 * Connects the report option controls built in InitializeComponent to the view model on
 * activation: the date range, base options, title options and project selection controls each bind
 * to their part of the view model, registering with the shared disposables.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;
using Obbenix.Fa.Client.Views.Common.WidthProviders;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.WidthProviders;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter;

public partial class GlProjectStatementView : GlProjectStatementViewBase, IViewFor<GlProjectStatementViewModel>
{
    public GlProjectStatementView() => InitializeComponent();

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation needs a view model already set, because every binding below reads it.
        ArgumentNullException.ThrowIfNull(ViewModel);

        dateRangeControl.AssignDateRange(ViewModel!.DateRange, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        // The project control receives only the project selection sub-model, not the whole view
        // model.
        projectRangeControl.Assign(ViewModel.ProjectSelectionViewModel, disposables);
        
        base.OnWhenActivated(disposables);
    }
}
