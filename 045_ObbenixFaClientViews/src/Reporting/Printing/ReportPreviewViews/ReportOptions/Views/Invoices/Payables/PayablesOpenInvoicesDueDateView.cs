/*
 * Wires the payables open-invoices-by-due-date options panel to its view model each time the view
 * is activated. The designer part stacks six titled sections; on activation each is bound to the
 * same ViewModel and registered with the activation's disposables, so the bindings end when the
 * view deactivates. The settings section waits until the view model reports it is initialized.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables;

public partial class PayablesOpenInvoicesDueDateView : PayablesOpenInvoicesDueDateViewBase,
    IViewFor<PayablesOpenInvoicesDueDateViewModel>
{
    public PayablesOpenInvoicesDueDateView()
    {
        // Creates the section controls that OnWhenActivated binds, so it must run first.
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Every section below reads ViewModel, so activation stops here with an
        // ArgumentNullException when none is set.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        baseOptionsControl.Bind(vm, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        maturitiesControl.AssignMaturities(ViewModel, disposables);

        valueDateControl.AssignValueDate(ViewModel, "reportDate", disposables);

        // Settings need the order values and accounts list, so they are assigned only after
        // Initialized turns true; false values are filtered out.
        ViewModel
            .WhenAnyValue(x => x.Initialized)
            .Where(x => x)
            .Subscribe(_ =>
            {
                settingsControl.AssignSettings(ViewModel, ViewModel.AllInvoiceReportOrderValues, ViewModel.Accounts,
                    () => ReportingLocalization.All_payables_accounts, disposables);
            })
            .DisposeWith(disposables);

        partyRangeControl.Assign(ViewModel.PartiesSelectionViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
