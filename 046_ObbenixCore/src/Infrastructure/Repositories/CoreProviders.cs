using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Obbenix.Core.Application;
using Obbenix.Core.Application.Providers;
using Obbenix.Core.Application.Providers.BankAccounts;
using Obbenix.Core.Application.Providers.BankAccounts.DTO;
using Obbenix.Core.Application.Providers.ClientInfos;
using Obbenix.Core.Application.Providers.ClientInfos.DTO;
using Obbenix.Core.Application.Providers.Currencies;
using Obbenix.Core.Application.Providers.Currencies.DTO;
using Obbenix.Core.Application.Providers.FiscalYears;
using Obbenix.Core.Application.Providers.FiscalYears.DTO;
using Obbenix.Core.Application.Providers.Postings;
using Obbenix.Core.Application.Providers.Postings.DTO;
using Obbenix.Core.Application.Providers.Vats;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Infrastructure.Helpers;

namespace Obbenix.Core.Infrastructure.Repositories
{
    /// <summary>Reads the current client's master data from the client database.</summary>
    public class ClientDataProvider(ObbenixContext context, IClientContextAccessor clientContext)
        : IClientInfosProvider, IClientConfigProvider, IFiscalYearsProvider, ICurrencyProvider, IVatsProvider, IBankAccountsProvider
    {
        /// <summary>
        /// Read again on each use, so every query filters by the client current at that moment.
        /// </summary>
        private int ClientId => clientContext.ClientId;

        /// <summary>The key currency (the client's default currency) and whether it must account VAT.</summary>
        public async Task<ClientInfo> Get(CancellationToken cacellationToken)
        {
            // Both SingleAsync calls throw when the client has no row or more than one. Without
            // the Include, DefaultCurrency would be null.
            var isDefault = await context.IsDefault.Include(d => d.DefaultCurrency).SingleAsync(d => d.ClientFID == ClientId, cacellationToken);
            var client = await context.Clients.SingleAsync(c => c.ClientID == ClientId, cacellationToken);
            return new ClientInfo { Currency = Currency.Of(isDefault.DefaultCurrency.IsoCode), IsVatRequired = client.vatRequired };
        }

        /// <summary>AutoresolveVat from the client configuration's AutoresolveVat element; null when it isn't set.</summary>
        async Task<ClientConfig> IClientConfigProvider.Get(CancellationToken cacellationToken)
        {
            var isDefault = await context.IsDefault.SingleAsync(d => d.ClientFID == ClientId, cacellationToken);
            // Any step that finds nothing (bad XML, missing element, missing attribute) yields
            // null.
            var value = ConfigHelper.ExtractXml(isDefault.ClientConfig)?
                .SelectSingleNode("/ObbenixConfig/PelvaTor.TzClientConfig/AutoresolveVat")?.Attributes?["value"]?.Value;
            // Compared by exact, case-sensitive string equality with bool.TrueString ("True"), so
            // "true" gives false.
            return new ClientConfig(value == null ? null : value == bool.TrueString);
        }

        public async Task<IEnumerable<FiscalYear>> GetAll(CancellationToken cancellationToken) =>
            await context.FiscalYears.Where(f => f.ClientFID == ClientId).OrderBy(f => f.DateFrom)
                .Select(f => new FiscalYear { Id = f.FiscalYearID, DateFrom = f.DateFrom, DateUntil = f.DateUntil })
                .ToListAsync(cancellationToken);

        /// <summary>The rates of the currency up to dateUntil, oldest first.</summary>
        public async Task<IReadOnlyList<CurrencyRate>> GetCurrencyRates(string currencyCode, DateTime dateUntil, CancellationToken cancellationToken) =>
            await (from r in context.CurrencyRates
                   join c in context.Currencies on r.CurrencyFID equals c.CurrencyID
                   where c.clientFID == ClientId && c.IsoCode == currencyCode && r.DateFrom <= dateUntil
                   orderby r.DateFrom
                   select new CurrencyRate { DateFrom = r.DateFrom, Rate = r.Rate }).ToListAsync(cancellationToken);

        public async Task<IEnumerable<Vat>> GetAllVatRatesByCode(string code, CancellationToken cancellationToken) =>
            (await context.VatRates.Where(v => v.ClientFID == ClientId && v.Code == code).ToListAsync(cancellationToken))
            .Select(v => new Vat(v.Code, Account.Undefined, Account.Undefined, v.Rate, v.Quota, v.IsInclusive, false, false, v.DateFrom))
            .ToList();

        async Task<IEnumerable<BankAccount>> IBankAccountsProvider.GetAll(CancellationToken cancellationToken)
        {
            // Read once; each bank account is marked by whether its account's currency equals this
            // key currency.
            var keyCurrency = (await Get(cancellationToken)).Currency;
            return (await context.BankAccounts.Include(b => b.Account).ThenInclude(a => a.Currency)
                    .Where(b => b.ClientFID == ClientId).ToListAsync(cancellationToken))
                .Select(b =>
                {
                    var currency = Currency.Of(b.Account.Currency.IsoCode);
                    return new BankAccount(b.BankAccountID, b.Name, b.AccountNum, b.IBAN, b.AltIBAN, new Account(b.Account.Code, currency), currency == keyCurrency);
                })
                .ToList();
        }
    }

    /// <summary>Booked postings of the current client.</summary>
    public class PostingsProvider(ObbenixContext context, IClientContextAccessor clientContext) : IPostingsProvider
    {
        /// <summary>
        /// Deleted postings never leave this provider, so IsDeleted in its results is always false.
        /// </summary>
        private IQueryable<Model.Posting> Client => context.Postings.Where(p => p.ClientFID == clientContext.ClientId && !p.IsDeleted);

        public async Task<IEnumerable<Posting>> GetPostings(string accountCode, DateTime dateFrom, DateTime dateUntil, bool onlyConfirmed, CancellationToken cancellationToken) =>
            await Client.Where(p => p.AccountCode == accountCode && p.Date >= dateFrom && p.Date <= dateUntil && (!onlyConfirmed || p.IsConfirmed))
                .OrderBy(p => p.Date).Select(ToDto).ToListAsync(cancellationToken);

        /// <summary>The latest distinct texts booked against the account, with the account they were booked on.</summary>
        public async Task<IEnumerable<PostingText>> GetPostingsText(string contraAccountCode, int maxCount, CancellationToken cancellationToken) =>
            (await Client.Where(p => p.ContraAccountCode == contraAccountCode && p.Text != null)
                .OrderByDescending(p => p.Date).Take(maxCount * 10)
                .Select(p => new PostingText { AccountCode = p.AccountCode, VatCode = p.VatCode, Text = p.Text })
                .ToListAsync(cancellationToken))
            .DistinctBy(p => p.Text).Take(maxCount).ToList();

        public Task<IEnumerable<Posting>> GetPostingsByDatesAndAccountCode(DateTime dateFrom, DateTime dateUntil, string accountCode, CancellationToken cancellationToken) =>
            GetPostings(accountCode, dateFrom, dateUntil, false, cancellationToken);

        public async Task<IEnumerable<Posting>> GetByTransactionId(Guid id, CancellationToken cancellationToken) =>
            await Client.Where(p => p.TransactionFID == id).Select(ToDto).ToListAsync(cancellationToken);

        /// <summary>
        /// An expression tree, so EF turns the projection into selected columns instead of loading
        /// whole entities.
        /// </summary>
        private static readonly System.Linq.Expressions.Expression<Func<Model.Posting, Posting>> ToDto = p => new Posting
        {
            PostingId = p.PostingID, TransactionId = p.TransactionFID, AccountCode = p.AccountCode, ContraAccountCode = p.ContraAccountCode,
            VatCode = p.VatCode, Text = p.Text, IsDebit = p.IsDebit, Amount = p.Amount, FcAmount = p.AmountFc, ExchangeRate = p.ExchangeRate,
            CurrencyCode = p.CurrencyCode, Date = p.Date, DocNum = p.DocNum, ReferenceNumber = p.ReferenceNumber, IsConfirmed = p.IsConfirmed,
            IsDeleted = p.IsDeleted,
        };
    }
}
