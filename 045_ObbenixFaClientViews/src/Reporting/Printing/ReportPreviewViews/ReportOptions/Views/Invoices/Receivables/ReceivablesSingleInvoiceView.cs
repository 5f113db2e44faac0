/*
 * Options panel for a single receivables invoice, with an address place section above a texts
 * section; both are assigned to the view model each time the view activates.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    public partial class ReceivablesSingleInvoiceView
        : Reporting.ReportOptions.Views.ReceivablesSingleInvoiceViewBase
    {
        public ReceivablesSingleInvoiceView()
        {
            InitializeComponent();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Throws ArgumentNullException if the view activates before a view model is set.
            ArgumentNullException.ThrowIfNull(ViewModel);

            textsControl.AssignTexts(ViewModel, disposables);
            // Same control as in the reminders view, but here it reads IsAddressPositionRight.
            addressPlaceControl.AssignAddressPlace(ViewModel, vm => vm.IsAddressPositionRight, disposables);

            base.OnWhenActivated(disposables);
        }
    }
}
