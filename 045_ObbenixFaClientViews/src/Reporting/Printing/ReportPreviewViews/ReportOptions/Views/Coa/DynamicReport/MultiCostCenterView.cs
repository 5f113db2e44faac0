/*
 * Builds the options layout for a multi cost center report in the constructor, then, each time the
 * view activates, binds its chart of accounts, column, header and footer, and other options
 * sections to the same view model.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport;

/// <summary>
/// View implementation for UserControl
/// </summary>
public partial class MultiCostCenterView : MultiCostCenterViewBase
{
    public MultiCostCenterView() => InitializeComponent();


    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Fails with ArgumentNullException before any section is bound if no view model has been
        // set.
        ArgumentNullException.ThrowIfNull(ViewModel);

        coaSelectionControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        tableMultiAmountControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
