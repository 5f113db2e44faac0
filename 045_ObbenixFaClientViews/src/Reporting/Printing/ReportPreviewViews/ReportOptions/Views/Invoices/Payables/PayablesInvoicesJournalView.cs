#region

using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

#endregion

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables;

/// <summary>
/// Report-options settings UI control bound to <see cref="PayablesInvoicesJournalViewModel"/>.
/// Provides the title styling, base formatting and Payables Invoices Journal-specific checkbox selectors.
/// </summary>
public partial class PayablesInvoicesJournalView : PayablesInvoicesJournalViewBase
{
    public PayablesInvoicesJournalView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Called when the view is activated: binds the embedded containers/checkbox editors to the associated view model.
    /// </summary>
    /// <param name="disposables">The composite disposable bag for reactive subscriptions.</param>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Binding needs a view model, so activation without one throws here instead of leaving the
        // header, footer and option checkboxes unbound.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        baseOptionsControl.Bind(vm, disposables);
        // The header and footer selectors bind to the same view model as the report options and
        // share this activation's disposables, so both are released together on deactivation.
        titleOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
