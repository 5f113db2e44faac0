/*
 * Payment run selector for report options: the base view model gets a loader that fetches runs for
 * the given role and maps them to PaymentRunItem, and ShowDialogCommand opens the picker.
 */
namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;

public class PaymentRunSelectionViewModel
	: ItemsSelectionBaseViewModel<PaymentRunItem, System.Guid>
{
	/// <summary>
	/// Resolves the payment service from the service provider on each load, so a call reflects
	/// whatever that service returns at that moment.
	/// </summary>
	private static async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<PaymentRunItem>> GetItems(PersonRole personRole, System.Threading.CancellationToken cancellationToken)
	{
		var paymentSrv = Obbenix.Fa.Client.Framework.DI.ServiceProviderExtentions.GetRequiredService<Obbenix.Fa.Client.Framework.Framework.LegacyServices.IPaymentService>();
		System.Collections.Generic.IReadOnlyList<Obbenix.Fa.Client.Framework.Framework.LegacyServices.PaymentRun> paymentRuns;
		// Creditors get payables runs and debtors get receivables runs, always with
		// ConfirmationFilter.All; any other role throws, but only when the loader runs, not when
		// the view model is built.
		if (personRole == PersonRole.Creditor)
		{
			paymentRuns = await paymentSrv.GetPayablesPaymentRuns(ConfirmationFilter.All, cancellationToken);
		}
		else if (personRole == PersonRole.Debtor)
		{
			paymentRuns = await paymentSrv.GetReceivablesPaymentRuns(ConfirmationFilter.All, cancellationToken);
		}
		else
		{
			throw new System.ArgumentException("PersonRole");
		}

		// ToArray builds the list once, so the base class does not run the mapping again on each
		// enumeration.
		return paymentRuns.Select(PaymentRunItem.Map).ToArray();
	}

	/// <summary>
	/// Property names handed to the base view model for the selected IDs and the all-items flag.
	/// </summary>
	protected override string ItemsIdPropertyName => "paymentIDs";

	protected override string AllItemsPropertyName => "allPayments";

	public PaymentRunSelectionViewModel(BaseReportOptionsViewModel parentModel, PersonRole personRole)
		: base(
			parentModel,
			ct => GetItems(personRole, ct))
	{
		// ShowDialog is called directly and a completed Unit task is returned, so the command
		// finishes as soon as ShowDialog returns; HandleExceptions is chained onto the command.
		ShowDialogCommand = ReactiveCommand.CreateFromTask(() =>
		{
			this.ShowDialog("Select payment run", ReportingLocalization.PaymentRun);
			return System.Threading.Tasks.Task.FromResult(System.Reactive.Unit.Default);
		})
			.HandleExceptions(this);
	}
}
