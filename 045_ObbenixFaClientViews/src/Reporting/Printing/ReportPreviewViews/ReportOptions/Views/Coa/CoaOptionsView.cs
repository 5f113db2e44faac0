/*
 * Stacks four sections, chart of accounts selection, header and footer, four option check boxes
 * and group titles, and on each activation binds every section to the same view model with the
 * activation's disposables before the base handler runs.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa;

public partial class CoaOptionsView : CoaOptionsViewBase
{
    public CoaOptionsView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws ArgumentNullException before any section binds if activation happens without a
        // view model.
        ArgumentNullException.ThrowIfNull(ViewModel);

        coaSelectionControl.Bind(ViewModel, disposables);
        coaGroupHeaderControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
