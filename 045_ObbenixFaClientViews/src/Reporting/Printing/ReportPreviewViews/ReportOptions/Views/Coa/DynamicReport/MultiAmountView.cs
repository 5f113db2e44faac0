/*
 * Shows the option sections of a multi-amount chart-of-accounts report and, on activation, binds
 * the chart-of-accounts, column, header/footer and other-options sections to the current view
 * model before the base activation runs.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport;

public partial class MultiAmountView
    : MultiAmountViewBase
{
    public MultiAmountView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws before any section is bound, so no section is half-bound to a missing view model.
        ArgumentNullException.ThrowIfNull(ViewModel);

        coaSelectionControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        tableMultiAmountControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
