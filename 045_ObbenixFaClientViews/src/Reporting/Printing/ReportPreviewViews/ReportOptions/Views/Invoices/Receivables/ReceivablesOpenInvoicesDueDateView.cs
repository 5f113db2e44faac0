/*
 * Binds each section of the receivables open-invoices due-date options view to its view model when
 * the view activates. Every call shares one CompositeDisposable, so all bindings and subscriptions
 * end together on deactivation. Settings wait until the view model reports Initialized, because
 * they use its order values and accounts.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using static Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization.ReportingLocalization;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables;

public partial class ReceivablesOpenInvoicesDueDateView : ReceivablesOpenInvoicesDueDateViewBase
{
    public ReceivablesOpenInvoicesDueDateView() {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables) {
        ArgumentNullException.ThrowIfNull(ViewModel);
        
        baseOptionsControl.Bind(vm, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        
        maturitiesControl.AssignMaturities(ViewModel, disposables);
        valueDateControl.AssignValueDate(ViewModel, "reportDate", disposables);
        
        // WhenAnyValue emits the current value on subscribe, so an already-initialized view model
        // gets its settings at once; each later change to true assigns them again.
        ViewModel.WhenAnyValue(x => x.Initialized)
            .Where(x => x)
            .Subscribe(_ => settingsControl.AssignSettings(ViewModel, ViewModel.AllInvoiceReportOrderValues, ViewModel.Accounts, () => All_receivables_accounts, disposables))
            .DisposeWith(disposables);
        
        partyRangeControl.Assign(ViewModel.PartiesSelectionViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
