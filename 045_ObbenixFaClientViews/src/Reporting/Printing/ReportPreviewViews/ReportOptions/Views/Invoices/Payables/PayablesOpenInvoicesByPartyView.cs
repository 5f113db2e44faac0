/*
 * Binds the report option panels built in InitializeComponent to the view model each time the view
 * activates. Title options, value date and party range bind at once, while the settings panel
 * waits until the view model reports Initialized as true and then receives its order values and
 * accounts. Every binding and subscription goes into the activation's disposables, so all of them
 * end when the view deactivates.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.XtraEditors;
using System.Linq.Expressions;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using Obbenix.Fa.Shared.Dto.ReportingBasic.Invoices;
using Account = Obbenix.Fa.Client.Framework.Framework.LegacyServices.Account;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables;

public partial class PayablesOpenInvoicesByPartyView
	: PayablesOpenInvoicesByPartyViewBase, IViewFor<PayablesOpenInvoicesByPartyViewModel>, IActivatableView
{
	#region - Properties -

	private ILogger LogService => this.GetRequiredService<ILogger>();

	#endregion

	public PayablesOpenInvoicesByPartyView() { InitializeComponent(); }

	///////////////////////////////////////////////////////////////////////////
	protected override void OnWhenActivated(
		CompositeDisposable disposables)
	{
		// Every binding below reads ViewModel, so activation without one stops here instead of
		// partway through.
		ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));

		this.baseOptionsControl.Bind(this.vm, disposables);
		this.titleOptionsControl.Bind(this.ViewModel, disposables);
		this.valueDateControl.AssignValueDate(this.ViewModel, "reportDate", disposables);

		// WhenAnyValue emits the current value first, so an already initialized view model assigns
		// settings immediately; each later change to true assigns them again.
		this.ViewModel.WhenAnyValue(x => x.Initialized)
			.Where(x => x is true)
			.Subscribe(_ =>
			{
				this.LogService.LogInformation("ViewModel.Initialized {0}", GetType().Name);
				this.settingsControl.AssignSettings(this.ViewModel, this.ViewModel.AllInvoiceReportOrderValues, 
					this.ViewModel.Accounts, () => ReportingLocalization.All_payables_accounts,
					disposables);
			})
			.DisposeWith(disposables);

		this.partyRangeControl.Assign(this.ViewModel.PartiesSelectionViewModel, disposables);

		base.OnWhenActivated(disposables);
	}
}
