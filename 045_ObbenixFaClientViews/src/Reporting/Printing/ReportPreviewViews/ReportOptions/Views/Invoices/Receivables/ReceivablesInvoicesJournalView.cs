/*
 * Binds the receivables invoice journal's option and title controls to the view model when the
 * view activates, registering them with the activation's disposables; unlike the debtor turnover
 * view, it has no period or settings control.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables;

/// <summary>
/// A view for <see cref="ReceivablesInvoicesJournalViewModel" /> view model
/// </summary>
public partial class ReceivablesInvoicesJournalView : ReceivablesInvoicesJournalViewBase
{

    /// <summary>
    /// Constructor
    /// </summary>
    public ReceivablesInvoicesJournalView()
    {
        // The child controls must exist before activation binds them.
        InitializeComponent();
    }

    /// <summary>
    /// Called at activation
    /// </summary>
    /// <param name="disposables">a composite disposable</param>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // A null view model throws here, before either control is bound.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        
        base.OnWhenActivated(disposables);
    }
}
