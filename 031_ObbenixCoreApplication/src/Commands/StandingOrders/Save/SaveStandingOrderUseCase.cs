/*
 * Creates or updates a standing order from a DTO and synchronizes its invoices. It builds the
 * items and amount, then either creates a new domain order or loads and resets the stored one,
 * first noting which of its invoices were unpaid. Each item then gets either a fresh invoice
 * cloned from the template invoice or an existing invoice, which must not belong to another
 * standing order. Invoices are saved before the order is inserted or updated, and previously
 * unpaid invoices that are no longer linked are deleted last.
 */
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.StandingOrders;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Common.Localization;
using Obbenix.Core.Domain.Invoices;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.StandingOrders;
using StandingOrder = Obbenix.Core.Common.DTO.StandingOrders.StandingOrder;
using OrderType = Obbenix.Core.Domain.StandingOrders.OrderType;
using Periodicity = Obbenix.Core.Domain.StandingOrders.Periodicity;

namespace Obbenix.Core.Application.Commands.StandingOrders.Save;

public class SaveStandingOrderUseCase(IStandingOrderRepository standingOrderRepository, IInvoiceRepository invoiceRepository, ITextLocalizer localizer)
	: ISaveStandingOrderUseCase
{
	private readonly IStandingOrderRepository _standingOrderRepository = standingOrderRepository;
	private readonly IInvoiceRepository _invoiceRepository = invoiceRepository;
	private readonly ITextLocalizer _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));

	public async Task<int> Save(StandingOrder standingOrderDto, CancellationToken cancellationToken)
	{
		//Construct list of invoice items
		var items = standingOrderDto.Invoices.Select(i => StandingOrderMapper.Map(i, _localizer)).ToArray();

		// The amount is built once and shared by both the create and the reset path.
		var amount = AccountingAmountBuilder.Create()
			.WithAmount(standingOrderDto.Amount)
			.WithForeignAmount(standingOrderDto.ForeignAmount)
			.OfCurrency(standingOrderDto.CurrencyCode)
			.Build();

		// A missing Id means the order is inserted; any value means an existing order is loaded
		// and updated.
		var isNewStandingOrder = !standingOrderDto.Id.HasValue;

		//Load existing ID (if avail)
		var initialInvoiceId = new List<Guid>();
		Domain.StandingOrders.StandingOrder standingOrder;
		if (isNewStandingOrder)
		{
			standingOrder = Domain.StandingOrders.StandingOrder.Create(
				OrderType.OfId((int)standingOrderDto.OrderType),
				PersonRole.OfIsDebit(standingOrderDto.IsDebit),
				Periodicity.OfId((int)standingOrderDto.Periodicity),
				Recurrences.Of(standingOrderDto.Recurrences),
				standingOrderDto.Name,
				(Domain.Shared.ValueObjects.Date)standingOrderDto.StartDate,
				amount,
				items);
		}
		else
		{
			//Load standing order from database
			standingOrder = await _standingOrderRepository.GetById(standingOrderDto.Id!.Value, cancellationToken);
			// An unknown id aborts here, before any invoice or order is written.
			if (standingOrder is null)
			{
				throw new Exception($"Standing Order id: {standingOrderDto.Id!.Value} not found");
			}

			//To better handle the synchronization of the invoices, we need the ids of the invoices, that have not been paid yet.
			initialInvoiceId = standingOrder.GetInvoiceItems().Where(i => !i.Paid).Select(i => i.InvoiceId).ToList();

			//Reset the standing order
			standingOrder.Reset(
				OrderType.OfId((int)standingOrderDto.OrderType),
				PersonRole.OfIsDebit(standingOrderDto.IsDebit),
				Periodicity.OfId((int)standingOrderDto.Periodicity),
				Recurrences.Of(standingOrderDto.Recurrences),
				standingOrderDto.Name,
				(Domain.Shared.ValueObjects.Date)standingOrderDto.StartDate,
				amount,
				items);
		}

		Domain.Invoices.Invoice? templateInvoice = null;
		var invoices = new List<Domain.Invoices.Invoice>();
		var linkedInvoices = new HashSet<Guid>();
		HashSet<Guid>? otherSoInvoices = null;
		foreach (var orderInvoice in standingOrder.GetInvoiceItems())
		{
			// Filled lazily on the first item, so GetAll runs at most once and not at all when the
			// order has no items.
			if (otherSoInvoices is null)
			{
				var allStandingOrders = await _standingOrderRepository.GetAll(cancellationToken);
				// Collects the invoice ids of every other standing order; excluding this order's
				// own id lets an update keep its existing links.
				otherSoInvoices = new HashSet<Guid>(
					allStandingOrders
						.Where(s => s.Id != standingOrder.Id)
						.SelectMany(s => s.GetInvoiceItems())
						.Select(i => i.InvoiceId));
			}

			Domain.Invoices.Invoice invoice;

			//Create new invoice
			if (orderInvoice.InvoiceId == Guid.Empty)
			{
				//Load template invoice only once
				if (templateInvoice is null)
				{
					// An empty InvoiceId marks an item that needs a new invoice; the template
					// invoice is fetched once, and Single throws unless exactly one comes back.
					var templateInvoices = await _invoiceRepository.Get([standingOrder.GetTemplateInvoice().InvoiceId], cancellationToken);
					templateInvoice = templateInvoices.Single();
				}

				// The new invoice copies role, payment method and term from the template; position
				// and cost-center texts below pass through InvoiceText.WithPlaceHolder with the
				// template's InvoiceNum.
				invoice = Domain.Invoices.Invoice.Create(Guid.NewGuid(), templateInvoice.PersonRole,
					templateInvoice.PaymentMethod, templateInvoice.PaymentTerm);
				// This total is overwritten later by the item's own amount.
				invoice.SetAmount(templateInvoice.TotalAmount);
				foreach (var invoicePosition in templateInvoice.GetPositions())
				{
					var text = InvoiceText.WithPlaceHolder(invoicePosition.Text, templateInvoice.InvoiceNum).Value;
					var costCenterPositions = invoicePosition.CostCenterPositions
						.Select(p => new CostCenterPosition(
							p.CostCenterCode,
							p.Amount,
							InvoiceText.WithPlaceHolder(p.Text, templateInvoice.InvoiceNum).Value))
						.ToArray();
					invoice.AddPosition(
						new
							InvoicePosition(invoicePosition.Account, invoicePosition.Amount,
								text,
								costCenterPositions));
				}
			}
			//Use existing invoice
			else
			{
				// An invoice already linked to another standing order is rejected with a localized
				// message, before anything has been saved.
				if (otherSoInvoices.Contains(orderInvoice.InvoiceId))
					throw new Exception(_localizer.Localize("ID_STANDING_ORDER_CANT_USE_LINKED_INVOICE"));

				// Only reused ids are tracked, and the deletion step at the end spares exactly
				// these.
				linkedInvoices.Add(orderInvoice.InvoiceId);
				var singleInvoice = await _invoiceRepository.Get([orderInvoice.InvoiceId], cancellationToken);
				invoice = singleInvoice.Single();
			}

			// Date, text, reference number and amount from the item override whatever the new or
			// loaded invoice had.
			invoice.SetDate((DateTime)orderInvoice.Date);
			invoice.SetText(orderInvoice.Text.Value);
			invoice.SetReferenceNumber(orderInvoice.ReferenceNumber);
			invoice.SetAmount(orderInvoice.Amount);
			invoices.Add(invoice);

			//Link the (possibly new) invoice with the standing order
			orderInvoice.InvoiceId = invoice.Id;
		}

		// Invoices are persisted first, and the loop has already written their ids into the
		// order's items.
		if (invoices.Count > 0)
			await _invoiceRepository.Save(invoices, cancellationToken);

		//Save (Create/Update) Standing Order
		if (isNewStandingOrder)
		{
			// Insert and Update return the stored order, whose Id is what this method returns.
			standingOrder = await _standingOrderRepository.Insert(standingOrder, cancellationToken);
		}
		else
		{
			standingOrder = await _standingOrderRepository.Update(standingOrder, cancellationToken);
		}

		//Remove all obsolete invoices
		var removedInvoiceIds = initialInvoiceId.Where(id => !linkedInvoices.Contains(id)).ToArray();
		// Unpaid invoices that were linked before but were not reused are deleted, while paid ones
		// were never collected. Example: unpaid A and B before and only A reused, so B is deleted.
		if (removedInvoiceIds.Length > 0)
			await _invoiceRepository.Delete(removedInvoiceIds, cancellationToken);

		return standingOrder.Id;
	}
}
