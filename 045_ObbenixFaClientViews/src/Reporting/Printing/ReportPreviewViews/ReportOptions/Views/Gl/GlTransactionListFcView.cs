/*
 * Builds the options panel for a GL transaction list report: a period selector, a transaction
 * section, header and footer options, and frame, current-date and recap check boxes in one
 * 537-pixel column. On activation, each section is wired to the view model, and all of them share
 * the same CompositeDisposable.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl;

/// <inheritdoc cref="IGlTransactionListFcView"/>
public partial class GlTransactionListFcView : GlTransactionListFcViewBase
{
    /// <inheritdoc />
    public GlTransactionListFcView()
    {
        InitializeComponent();
    }


    /// <inheritdoc />
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Stops before any section is wired, so a missing view model fails at once instead of
        // leaving the panel half bound.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        // The period section gets only the view model's DateRange.
        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);

        baseOptionsControl.Bind(vm, disposables);
        titleOptionsControl.Bind(vm, disposables);
        transactionControl.AssignTransaction(ViewModel, disposables);

        // The base activation runs last, after every section is wired.
        base.OnWhenActivated(disposables);
    }
}
