using Obbenix.Core.Application.Repositories;

namespace Obbenix.Core.Application.Commands.StandingOrders.Delete;

public class DeleteStandingOrderUseCase(IStandingOrderRepository standingOrderRepository, IInvoiceRepository invoiceRepository) : IDeleteStandingOrderUseCase
{
	private IStandingOrderRepository _standingOrderRepository = standingOrderRepository;
	private IInvoiceRepository _invoiceRepository = invoiceRepository;

	public async Task Delete(int standingOrderId, CancellationToken cancellationToken)
	{
		//Get the standing order
		var standingOrder = await _standingOrderRepository.GetById(standingOrderId, cancellationToken);
		// Template invoice ids come first; the Skip below relies on this order.
		var invoiceIds = standingOrder.GetInvoiceItems().Select(i => i.InvoiceId).ToArray();

		//Load all referenced invoices and their payment state
		var invoices = await _invoiceRepository.Get(invoiceIds, cancellationToken);

		//We only delete not payed invoices, because payed invoices are also referened in the comments of their payment.
		var notPaidInvoiceIds = invoices
			.Skip(1) //Note: We skip the template invoice, because it is never paid
			.Where(i => !i.Paid)
			.Select(i => i.Id)
			.ToArray();

		// The order goes first so no standing order is left referencing a deleted invoice.
		await _standingOrderRepository.Delete(standingOrderId, cancellationToken);
		await _invoiceRepository.Delete(notPaidInvoiceIds, cancellationToken);
	}
}
