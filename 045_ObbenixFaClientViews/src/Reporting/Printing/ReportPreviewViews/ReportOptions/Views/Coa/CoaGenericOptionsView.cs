/*
 * Shows a header and footer section above a section of four option check boxes, and on each
 * activation hands both sections the activation's disposables so they can bind to the view model.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa;

public partial class CoaGenericOptionsView : CoaGenericOptionsViewBase
{
    public CoaGenericOptionsView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws ArgumentNullException before any section binds if activation happens without a
        // view model.
        ArgumentNullException.ThrowIfNull(ViewModel);

        baseOptionsControl.Bind(vm, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
