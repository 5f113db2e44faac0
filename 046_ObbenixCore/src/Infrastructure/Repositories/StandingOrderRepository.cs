/*
 * Stores and loads standing orders for the client given by the client context, mapping between the
 * EF StandingOrder row with its StandingOrderInvoice link rows and the domain aggregate. Every
 * read goes through GetAll, which loads all of the client's orders together with their linked
 * invoices, currencies, the client's default currency and the ids of invoices that have balance
 * rows. GetById filters that result in memory. Insert and Update resolve the currency id, write
 * the row, rebuild the invoice links, save, and then re-read through GetById. The caller therefore
 * gets back the state as stored.
 */
using Obbenix.Core.Application;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Domain.StandingOrders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DomainModel = Obbenix.Core.Domain.StandingOrders;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Infrastructure.Extensions;
using Obbenix.Core.Infrastructure.Model;
using DomainDate = Obbenix.Core.Domain.Shared.ValueObjects.Date;
using Microsoft.EntityFrameworkCore;

namespace Obbenix.Core.Infrastructure.Repositories
{
    public class StandingOrderRepository : IStandingOrderRepository
    {
        private readonly ObbenixContext _context;
        private readonly IClientContextAccessor _clientContext;

        public StandingOrderRepository(ObbenixContext context, IClientContextAccessor clientContext)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _clientContext = clientContext ?? throw new ArgumentNullException(nameof(clientContext));
        }
        /// <summary>
        /// SingleAsync also filters on the client, so an id that belongs to another client, or that
        /// does not exist, throws instead of deleting anything. Clearing the links and removing the
        /// order are saved together in one SaveChangesAsync call.
        /// </summary>
        public async Task Delete(int id, CancellationToken cancellationToken)
        {
            var so = await _context.StandingOrders
                .Include(s => s.StandingOrderInvoices)
                .SingleAsync(s => s.StandingOrderID == id && s.ClientFID == _clientContext.ClientId, cancellationToken);
            so.StandingOrderInvoices.Clear();
            _context.StandingOrders.Remove(so);
            await _context.SaveChangesAsync(cancellationToken);
        }

        public async Task<IEnumerable<DomainModel.StandingOrder>> GetAll(CancellationToken cancellationToken)
        {
            // The client's default currency is the fallback ISO code for orders whose Currency
            // navigation is null. SingleAsync throws if the client does not have exactly one
            // default row.
            var clientDefault = await _context.IsDefault
                .Include(d => d.DefaultCurrency)
                .SingleAsync(d => d.ClientFID == _clientContext.ClientId, cancellationToken);

            var standingOrders = await _context.StandingOrders
                .Include(s => s.StandingOrderInvoices)
                    .ThenInclude(i => i.Invoice)
                .Include(s => s.Currency)
                .Where(s => s.ClientFID == _clientContext.ClientId)
                .ToListAsync(cancellationToken);

            // This is a deferred sequence over the loaded link rows and may contain the same
            // invoice more than once. The next query uses it as a Contains list, which EF turns
            // into an IN filter.
            var invoiceIds = standingOrders.SelectMany(s => s.StandingOrderInvoices.Select(i => i.InvoiceFID));

            var balancesInvoiceIds = await _context.InvoiceBalances
                .Select(i => i.InvoiceFID)
                .Where(i => invoiceIds.Contains(i))
                .ToListAsync(cancellationToken);

            // Everything from here runs in memory over the orders already loaded.
            return standingOrders
                .Select(
                    s =>
                    {
                        var items = new List<DomainModel.StandingOrderInvoice>();

                        // The order's own amount is built without an exchange rate. Each invoice
                        // amount below does use the invoice's rate.
                        var recordAmount = AccountingAmountBuilder.Create()
                            .WithAmount(s.Amount)
                            .WithForeignAmount(s.AmountFc)
                            .OfCurrency(s.Currency?.IsoCode ?? clientDefault.DefaultCurrency.IsoCode)
                            .Build();

                        foreach (var item in s.StandingOrderInvoices.ToList())
                        {
                            // Each invoice amount is tagged with the standing order's currency, or
                            // the client default, not with a currency read from the invoice.
                            var amount = AccountingAmountBuilder.Create()
                                .WithAmount(item.Invoice.TotalAmount)
                                .WithForeignAmount(item.Invoice.TotalAmountFC)
                                .WithExchangeRate(item.Invoice.ExchangeRate)
                                .OfCurrency(s.Currency?.IsoCode ?? clientDefault.DefaultCurrency.IsoCode)
                                .Build();

                            // An invoice counts as a balance when its id appears in the list read
                            // from InvoiceBalances.
                            var isBalance = balancesInvoiceIds.Contains(item.InvoiceFID);

                            items.Add(new DomainModel.StandingOrderInvoice(item.InvoiceFID, PersonRole.OfId(item.Invoice.PersonRoleFID), item.Invoice.PayslipCode, item.Invoice.InvoiceDate, DomainModel.InvoiceText.Of(item.Invoice.Text), amount, isBalance));
                        }

                        // Stored ids and counts are converted back into value objects through
                        // their OfId and Of factories. The invoice items are sorted by ascending
                        // date.
                        return DomainModel.StandingOrder
                            .Load(
                                s.StandingOrderID,
                                OrderType.OfId(s.OrderType),
                                PersonRole.OfIsDebit(s.IsDebit),
                                s.Name,
                                recordAmount,
                                s.StartDate,
                                Periodicity.OfId(s.Periodicity),
                                Recurrences.Of(s.Recurrence),
                                items.OrderBy(i => i.Date).ToArray()
                            );
                    }
                )
                .ToList();
        }

        /// <summary>
        /// Loads every standing order of the client and picks one in memory. Single throws
        /// InvalidOperationException when no order has this id, including an id that belongs to
        /// another client.
        /// </summary>
        public Task<DomainModel.StandingOrder> GetById(int id, CancellationToken cancellationToken)
        {
            return GetAll(cancellationToken)
                .Map(l => l.Single(s => s.Id == id));
        }

        /// <summary>
        /// Returns the id of the client's currency with this ISO code. If there is none, it returns
        /// the client's default currency id. SingleAsync throws if the client has no default row.
        /// </summary>
        private async Task<int> GetCurrencyId(string code, CancellationToken cancellationToken)
        {
            var currency = await _context.Currencies
                .SingleOrDefaultAsync(c => c.IsoCode == code && c.clientFID == _clientContext.ClientId);

            if (currency != null)
                return currency.CurrencyID;

            var clientDefault = await _context.IsDefault
                .SingleAsync(d => d.ClientFID == _clientContext.ClientId, cancellationToken);

            return clientDefault.DefCurrencyFID;
        }

        /// <summary>
        /// Link rows carry only the invoice ids taken from the domain items. After
        /// SaveChangesAsync, so.StandingOrderID holds the generated key, which the re-read uses.
        /// </summary>
        public async Task<DomainModel.StandingOrder> Insert(DomainModel.StandingOrder standingOrder, CancellationToken cancellationToken)
        {
            var currencyId = await GetCurrencyId(standingOrder.Amount.CurrencyAmount.Currency.Code, cancellationToken);

            var so = new Obbenix.Core.Infrastructure.Model.StandingOrder
            {
                Amount = standingOrder.Amount.Value,
                AmountFc = standingOrder.Amount.CurrencyAmount.Value,
                ExchangeRate = standingOrder.Amount.CurrencyAmount.ExchangeRate.Rate,
                Periodicity = standingOrder.Periodicity.Id,
                ClientFID = _clientContext.ClientId,
                Recurrence = standingOrder.Recurrences.Count,
                StartDate = standingOrder.StartDate.GetSqlSafeValue(),
                Name = standingOrder.Name,
                IsDebit = standingOrder.PersonRole.IsDebit,
                OrderType = standingOrder.OrderType.Id,
                CurrencyFID = currencyId
            };

            so.StandingOrderInvoices = new List<Model.StandingOrderInvoice>();

            foreach (var invoice in standingOrder.GetInvoiceItems())
            {
                so.StandingOrderInvoices.Add(new Model.StandingOrderInvoice { InvoiceFID = invoice.InvoiceId });
            }

            await _context.StandingOrders.AddAsync(so);
            await _context.SaveChangesAsync(cancellationToken);

            return await GetById(so.StandingOrderID, cancellationToken);
        }

        /// <summary>
        /// SingleOrDefaultAsync yields null when no order matches this id and client. The Clear
        /// call on the next line then throws NullReferenceException.
        /// </summary>
        public async Task<DomainModel.StandingOrder> Update(DomainModel.StandingOrder standingOrder, CancellationToken cancellationToken)
        {
            var currencyID = await GetCurrencyId(standingOrder.Amount.CurrencyAmount.Currency.Code, cancellationToken);

            var so = await _context.StandingOrders
                .Include(s => s.StandingOrderInvoices)
                .SingleOrDefaultAsync(s => s.StandingOrderID == standingOrder.Id && s.ClientFID == _clientContext.ClientId, cancellationToken);

            // The links are cleared and rebuilt from the domain's current invoice items, so the
            // saved set matches the domain exactly.
            so.StandingOrderInvoices.Clear();

            so.Amount = standingOrder.Amount.Value;
            so.AmountFc = standingOrder.Amount.CurrencyAmount.Value;
            so.ExchangeRate = standingOrder.Amount.CurrencyAmount.ExchangeRate.Rate;
            so.Periodicity = standingOrder.Periodicity.Id;
            // ClientFID is set to the same client id the row was just filtered by, so its value
            // does not change.
            so.ClientFID = _clientContext.ClientId;
            so.Recurrence = standingOrder.Recurrences.Count;
            so.StartDate = standingOrder.StartDate.GetSqlSafeValue();
            so.Name = standingOrder.Name;
            so.IsDebit = standingOrder.PersonRole.IsDebit;
            so.OrderType = standingOrder.OrderType.Id;
            so.CurrencyFID = currencyID;

            foreach (var invoice in standingOrder.GetInvoiceItems())
            {
                so.StandingOrderInvoices.Add(new Model.StandingOrderInvoice { InvoiceFID = invoice.InvoiceId });
            }

            // Update marks the tracked order and its rebuilt links as modified before they are
            // saved.
            _context.StandingOrders.Update(so);
            await _context.SaveChangesAsync(cancellationToken);

            return await GetById(so.StandingOrderID, cancellationToken);
        }
    }
}
