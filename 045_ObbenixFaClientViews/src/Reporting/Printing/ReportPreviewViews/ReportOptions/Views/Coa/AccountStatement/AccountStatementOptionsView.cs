/*
 * Fills the account statement report options from its view model: on activation each section
 * control (other options, chart of accounts, header and footer, account selection, period) gets
 * the view model or its part, and registers its subscriptions in the shared disposables so they
 * end with the activation. The base class finishes activation afterwards.
 */
using System;
using System.Reactive.Disposables;
using System.Windows.Forms;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.AccountStatement;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.AccountStatement;

public partial class AccountStatementOptionsView
    : AccountStatementOptionsViewBase,
    IViewFor<AccountStatementOptionsViewModel>
{
    public AccountStatementOptionsView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Every binding below reads ViewModel, so activation fails fast here if none is set.
        ArgumentNullException.ThrowIfNull(ViewModel);

        baseOptionsControl.Bind(ViewModel, disposables);
        coaSelectionControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        accountsSelectionView.Assign(ViewModel.AccountSelectionViewModel, disposables);
        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);

        base.OnWhenActivated(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes components only when disposing managed state and it is non-null.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
