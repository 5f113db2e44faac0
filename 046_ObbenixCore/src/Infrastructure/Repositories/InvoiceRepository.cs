/*
 * Loads one invoice and turns it into the domain Invoice. The invoice's postings are read and
 * mapped to InvoicePosition objects first. Then the invoice row and its pay term are read through
 * a narrow SQL projection and passed, with those postings, to Invoice.Load in memory. Both queries
 * run on the same injected ObbenixContext, one after the other. Neither query filters by client or
 * by deletion state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Obbenix.Core.Application;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Domain.Invoices;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Infrastructure.Extensions;

namespace Obbenix.Core.Infrastructure.Repositories
{
    public class InvoiceRepository : IInvoiceReadOnlyRepository
    {
        private readonly ObbenixContext _context;
        private readonly IClientContextAccessor _clientContext;

        public InvoiceRepository(ObbenixContext context, IClientContextAccessor clientContext)
        {
            // Both dependencies are required, so a null throws ArgumentNullException at
            // construction time.
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _clientContext = clientContext ?? throw new ArgumentNullException(nameof(clientContext));
        }

        /// <summary>
        /// The result includes deleted invoices: IsDeleted is only passed to the domain object. If
        /// no invoice has this id, First throws InvalidOperationException, after the postings query
        /// has already run.
        /// </summary>
        public async Task<Invoice> Get(Guid invoiceId, CancellationToken cancellationToken)
        {
            // The postings query is awaited to completion before the invoice query starts, because
            // a single DbContext cannot run two queries at the same time.
            var postings = await GetPostings(invoiceId, cancellationToken);

            // The anonymous projection is the part EF translates to SQL. It reads only the listed
            // invoice columns, plus three pay term columns copied into a new Data.Model.PayTerm
            // and that pay term's detail collection. After ToListAsync, the second Select runs in
            // memory, because Invoice.Load, the amount builders and the value objects cannot be
            // translated. The outstanding balance amount is built with a null exchange rate, while
            // the total uses the invoice's rate.
            var invoice = (await _context.Invoices
                .Where(i => i.InvoiceID == invoiceId)
                .Select(
                i =>
                    new
                    {
                        i.IsDeleted,
                        i.InvoiceID,
                        i.InvoiceDate,
                        i.PersonRoleFID,
                        i.InvoiceNum,
                        i.Text,
                        i.PaymethodAccountCode,
                        i.PayslipCode,
                        i.PayMethodID,
                        i.CurrencyCode,
                        i.TotalAmount,
                        i.TotalAmountFC,
                        PayTerm = new Data.Model.PayTerm() { PayTermID = i.PayTerm.PayTermID, Code = i.PayTerm.Code, DueDays = i.PayTerm.DueDays },
                        i.PayTerm.PayTermDetails,
                        i.ExchangeRate,
                        i.IsPaid,
                        i.StatusText,
                        i.DiscountAmount,
                        i.isDiscountSwissRounded,
                        i.NotConfirmedBalance,
                        i.FcNotConfirmedBalance,
                        i.CurrencyUnit
                    })
                .ToListAsync(cancellationToken))
                .Select(
                i =>
                Invoice.Load(
                    i.InvoiceID,
                    PersonRole.OfId(i.PersonRoleFID),
                    i.InvoiceNum,
                    new PaymentMethod(
                        i.PayMethodID,
                        new Account(
                            i.PaymethodAccountCode,
                            Currency.Of(i.CurrencyCode))
                    ),
                    i.PayslipCode,
                    i.InvoiceDate,
                    i.Text,
                    AccountingAmountBuilder.Create()
                        .WithAmount(i.TotalAmount)
                        .WithForeignAmount(i.TotalAmountFC)
                        .OfCurrency(i.CurrencyCode)
                        .WithExchangeRate(
                            i.ExchangeRate,
                            i.CurrencyUnit)
                        .Build(),
                    AccountingAmountBuilder.Create()
                        .WithAmount(i.NotConfirmedBalance)
                        .WithForeignAmount(i.FcNotConfirmedBalance)
                        .OfCurrency(i.CurrencyCode)
                        .WithExchangeRate(null, i.CurrencyUnit)
                        .Build(),
                    i.isDiscountSwissRounded,
                    new PaymentTerm(
                        i.PayTerm.PayTermID,
                        i.PayTerm.Code,
                        i.PayTerm.DueDays,
                        i.PayTermDetails.Select(pd => new PaymentTermDetail(pd.WithinDays, pd.Discount))
                        ),
                        i.IsDeleted,
                        i.IsPaid,
                        postings
                    )
                )
                .First();

            return invoice;
        }

        /// <summary>
        /// Returns the postings whose CorrespondingInvoiceFid is this invoice and whose
        /// PostingRecord.SortedFID is null. The joins are inner joins, so a posting with no
        /// matching account or currency is left out. There is no OrderBy, so the order of the
        /// returned list is whatever the database returns.
        /// </summary>
        private async Task<List<InvoicePosition>> GetPostings(Guid invoiceId, CancellationToken cancellationToken)
        {
            // DiscBaseAmount and DiscAmount are turned to 0 inside SQL when null. Amount and
            // AmountVc stay nullable here and are defaulted to 0 later, in memory.
            var postings = await (from p in _context.CDPostings
                                  join a in _context.CDAccounts on p.CDAccountFID equals a.CDAccountID
                                  join c in _context.Currencies on p.PostingRecord.CurrencyFID equals c.CurrencyID
                                  where p.CorrespondingInvoiceFid == invoiceId &&
                                        p.PostingRecord.SortedFID == null
                                  select new
                                  {
                                      // The nested anonymous types only group the columns for the
                                      // in-memory mapping below. They do not change the SQL that
                                      // is produced.
                                      Account = new
                                      {
                                          a.Number,
                                          a.Name,
                                          Currency = new
                                          {
                                              c.IsoCode,
                                              c.Decimals
                                          }
                                      },
                                      Data = new
                                      {
                                          p.PostingRecord.Amount,
                                          p.PostingRecord.AmountVc,
                                          p.PostingRecord.ExchangeRate,
                                          p.PostingRecord.Text,
                                          p.PostingRecord.CGLAccountCode,
                                          p.PostingRecord.CGLCultureTypeID,
                                      },
                                      Settings = new
                                      {
                                          p.IsDiscountPosting,
                                          p.IsContraBooking,
                                          p.IsCorrectionTypePosting,
                                          p.IsIncomingPayment,
                                          p.AccountVcFID,
                                          p.ComparisonKey
                                      },
                                      Discounts = new
                                      {
                                          AmountLC = p.PostingRecord.DiscBaseAmount ?? 0,
                                          p.PostingRecord.DiscBaseAmountVc,
                                          AmountTc = p.PostingRecord.DiscAmount ?? 0,
                                          p.PostingRecord.DiscAmountVc
                                      }
                                  }).ToListAsync(cancellationToken);

            // Each posting yields two accounting amounts. The first is built from Amount and
            // AmountVc. The second puts the discount base amount in the local slot and the
            // discount amount in the foreign slot. The currency unit is the currency's decimal
            // count cast directly to DomainCurrencyUnit. The exchange rate unit is chosen
            // separately: a currency with 0 decimals gets Thousand, and any other count (for
            // example 2) gets Single. The flag passed after IsDiscountPosting is true only when
            // the account number equals the string "19" exactly.
            return (from p in postings
                    let amountTc = AccountingAmountBuilder.Create()
                        .WithAmount(p.Data.Amount ?? 0)
                        .WithForeignAmount(p.Data.AmountVc ?? 0)
                        .WithCurrencyUnit((DomainCurrencyUnit)p.Account.Currency.Decimals)
                        .OfCurrency(p.Account.Currency.IsoCode)
                        .WithExchangeRate(p.Data.ExchangeRate, p.Account.Currency.Decimals == 0 ? DomainCurrencyUnit.Thousand : DomainCurrencyUnit.Single)
                        .Build()
                    let discountedAmountTc = AccountingAmountBuilder.Create()
                        .WithAmount(p.Discounts.AmountLC)
                        .WithForeignAmount(p.Discounts.AmountTc)
                        .WithCurrencyUnit((DomainCurrencyUnit)p.Account.Currency.Decimals)
                        .OfCurrency(p.Account.Currency.IsoCode)
                        .WithExchangeRate(p.Data.ExchangeRate, p.Account.Currency.Decimals == 0 ? DomainCurrencyUnit.Thousand : DomainCurrencyUnit.Single)
                        .Build()
                    select new InvoicePosition(
                        p.Account.Number,
                        p.Account.Name,
                        p.Data.Text,
                        p.Account.Currency.IsoCode,
                        p.Account.Currency.Decimals,
                        amountTc.Value,
                        amountTc.CurrencyAmount.Value,
                        discountedAmountTc.Value,
                        discountedAmountTc.CurrencyAmount.Value,
                        p.Data.ExchangeRate,
                        p.Settings.IsDiscountPosting,
                        p.Account.Number == "19",
                        p.Settings.IsContraBooking,
                        p.Settings.IsCorrectionTypePosting,
                        p.Settings.IsIncomingPayment,
                        p.Data.CGLAccountCode,
                        p.Data.CGLCultureTypeID,
                        p.Settings.AccountVcFID,
                        p.Settings.ComparisonKey
                    )).ToList();
        }
    }
}
