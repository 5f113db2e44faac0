/*
 * Shows the options for a payables payment run report: a payment run picker, header and footer,
 * and four check options. On ReactiveUI activation it requires a view model and hands each section
 * its part, along with the disposables that ReactiveUI disposes on deactivation.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Interfaces;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Framework.Presentation.Wpf.Controls;
using Obbenix.Fa.Client.Views.Core.Base.WindowsForms.Reporting.Bases.ReportOptions.InvoiceReportOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables;

public partial class PayablesPaymentRunView : PayablesPaymentRunViewBase, IViewFor<PayablesPaymentRunViewModel> {
	public PayablesPaymentRunView() {
		InitializeComponent();
	}

	protected override void OnWhenActivated(CompositeDisposable disposables) {
		ArgumentNullException.ThrowIfNull(ViewModel);
		baseOptionsControl.Bind(vm, disposables);
		titleOptionsControl.Bind(ViewModel, disposables);
		// The picker gets the nested payment run window view model, not the view's own view model.
		paymentRunControl.AssignPaymentRun(ViewModel.PaymentRunWindowViewModel, disposables);
		base.OnWhenActivated(disposables);
	}
}
