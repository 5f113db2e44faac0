/*
 * Turns the reconciliation results for one bank account's CAMT statements into validated
 * synchronization postings. Parse resolves exactly one bank account from the filter, then loads
 * client info and the reconciliation list. It fetches currency rates only when the account
 * currency differs from the client currency. MapParsedPostings flattens every statement,
 * transaction and posting that has a source into ParsedPosting objects, with an optional running
 * balance and, for foreign-currency accounts, calculated amounts and rates. The validate query
 * receives this list together with the account code, and its output becomes the result.
 */
using Obbenix.Core.Common.DTO.Reports;
using Obbenix.Core.Domain.Shared.ValueObjects;
using System.Threading;
using System;
using Obbenix.Core.Application.Providers.Currencies;
using Obbenix.Core.Application.Providers.Currencies.DTO;
using Obbenix.Core.Application.Services.CamtReports.Reconciliation;
using Obbenix.Core.Application.Providers.ClientInfos;
using Obbenix.Core.Application.Providers.ClientInfos.DTO;
using System.Linq;
using Obbenix.Core.Application.Queries.AccountSynchronization.Validate;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Application.Queries.CamtReports.ReconciliationList;
using System.Threading.Tasks;
using Obbenix.Core.Messages.Accounting.Synchronization;
using Account = Obbenix.Core.Domain.Shared.ValueObjects.Account;
using Obbenix.Core.Application.Providers.BankAccounts.DTO;
using Obbenix.Core.Common.Reconciliation.Entities;
using System.Collections.Generic;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Common.Reconciliation.CompareResults;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Application.Mapping;
using ReportFilter = Obbenix.Core.Common.DTO.CamtReports.ReportFilter;

namespace Obbenix.Core.Application.Queries.AccountSynchronization.ParseCamtReport;

public class ParseCamtReportQuery : IParseCamtReportQuery
{
    private readonly IValidateQuery _validateQuery;
    private readonly IBankAccountSelector _bankAccountSelector;

    private IReportReconciliationListQuery _reportListQuery;
    private IClientInfosProvider _clientInfoProvider;

    private ICurrencyProvider _currencyProvider;

    /// <summary>
    /// Every dependency is required: a null argument throws ArgumentNullException here, so the
    /// failure appears at construction and not later inside Parse.
    /// </summary>
    public ParseCamtReportQuery(
        IReportReconciliationListQuery reportListQuery,
        IValidateQuery validateQuery,
        IBankAccountSelector bankAccountSelector,
        IClientInfosProvider clientInfosProvider,
        ICurrencyProvider currencyProvider
        )
    {
        _reportListQuery = reportListQuery ?? throw new ArgumentNullException(nameof(reportListQuery));
        _validateQuery = validateQuery ?? throw new ArgumentNullException(nameof(validateQuery));
        _bankAccountSelector = bankAccountSelector ?? throw new ArgumentNullException(nameof(bankAccountSelector));
        _clientInfoProvider = clientInfosProvider ?? throw new ArgumentNullException(nameof(clientInfosProvider));
        _currencyProvider = currencyProvider ?? throw new ArgumentNullException(nameof(currencyProvider));
    }

    /// <summary>
    /// The order matters here. The bank account's currency decides whether rates are needed, and
    /// the statements' latest end date sets the rate cutoff. Because GetBankAccount runs first, its
    /// exceptions stop Parse before any other provider is called.
    /// </summary>
    public async Task<SynchronizationResult> Parse(
        ReportFilter reportFilter,
        bool calcBalance,
        CancellationToken cancellationToken)
    {
        BankAccount bankAccount = await GetBankAccount(reportFilter, cancellationToken);
        ClientInfo clientInfo = await _clientInfoProvider.Get(cancellationToken);
        StatementCompareResult[] statements = await _reportListQuery.GetReconciliationList(reportFilter, cancellationToken);

        IReadOnlyList<CurrencyRate>? rates = null;

        // When the currencies match, rates stays null, and MapParsedPostings then writes the
        // running balance into Balance instead of FcBalance and uses Amount instead of AmountFc.
        if (clientInfo.Currency != bankAccount.Account.Currency)
        {
            // Rates are requested up to the latest statement DateUntil. If there are no
            // statements, today is used instead, because Max on an empty array throws
            // InvalidOperationException.
            DateTime ratesTo = statements.Length != 0 ? statements.Max(s => s.Source.DateUntil) : DateTime.Today;

            rates = await _currencyProvider.GetCurrencyRates(bankAccount.Account.Currency.Code, ratesTo, cancellationToken);
        }

        // A balance is calculated only when calcBalance is true and the filter is not limited to
        // unprocessed reports. For example, OnlyUnprocessed false with calcBalance true passes
        // true. With two bools, & gives the same result as &&.
        List<ParsedPosting> postings = MapParsedPostings(statements, rates, !reportFilter.OnlyUnprocessed & calcBalance, bankAccount.Account.Currency.Code, clientInfo.Currency.Code);

        // Validation runs against the bank account's ledger account code, and its returned list
        // becomes the result's Postings.
        IList<SynchronizationPosting> validatedPostings = await _validateQuery.Validate(bankAccount.Account.Code, postings, cancellationToken);

        return new SynchronizationResult
        {
            Postings = validatedPostings,
            AccountCode = bankAccount.Account.Code,
        };
    }

    /// <summary>
    /// Walks statements, transactions and postings in input order and skips any transaction or
    /// posting result whose Source is null. Each transaction gets one new Guid that all its
    /// postings share as TransactionId, so repeated parses produce different ids.
    /// </summary>
    private static List<ParsedPosting> MapParsedPostings(
        StatementCompareResult[] statements,
        IReadOnlyList<CurrencyRate>? rates,
        bool calcBalance,
        string bankAccountCurrency,
        string keyCurrency)
    {
        List<ParsedPosting> postings = new();
        decimal? calculatedBalance = null;
        // The currency codes are compared as strings, so the match is exact and case-sensitive.
        bool isKeyCurrency = bankAccountCurrency == keyCurrency;

        foreach (StatementCompareResult statement in statements)
        {
            // The balance restarts from each statement's BalanceFrom, so it never carries over
            // from one statement to the next. When calcBalance is false, it stays null for every
            // posting.
            if (calcBalance)
            {
                calculatedBalance = statement.Source.BalanceFrom;
            }

            foreach (TransactionCompareResult transactionCompareResult in statement.TransactionCompareResults.Where(t => t.Source != null))
            {
                CamtTransaction transaction = transactionCompareResult.Source!;
                Guid trGuid = Guid.NewGuid();

                foreach (PostingCompareResult postingCompareResult in transactionCompareResult.PostingCompareResults.Where(p => p.Source != null))
                {
                    CamtPosting posting = postingCompareResult.Source!;

                    // A debit adds to the balance and a credit subtracts from it, using Amount
                    // when there are no rates and AmountFc otherwise. Each posting records the
                    // balance after itself. Example: BalanceFrom 100, then a debit of 30 gives
                    // 130, then a credit of 50 gives 80.
                    if (calculatedBalance.HasValue && calcBalance)
                    {
                        decimal fc = rates is null ? posting.Amount : posting.AmountFc;

                        if (posting.IsDebit)
                            calculatedBalance += fc;
                        else
                            calculatedBalance -= fc;
                    }

                    // Every posting starts with IsValid set to true. Balance and FcBalance exclude
                    // each other: with no rates only Balance gets the running value, and with
                    // rates only FcBalance does.
                    ParsedPosting parsedPosting = new ParsedPosting
                    {
                        TransactionId = trGuid,
                        Amount = posting.Amount,
                        CurrencyCode = posting.CurrencyCode,
                        Date = transaction.Date,
                        IsDebit = posting.IsDebit,
                        FcAmount = posting.AmountFc,
                        Text = posting.Text,
                        ExchangeRate = posting.ExchangeRate,
                        IsValid = true,
                        PartyName = posting.PartyName,
                        PersonRole = transaction.IsDebtorPayment ? PersonRole.Debtor.Id : PersonRole.Creditor.Id,
                        ValueDate = transaction.ValueDate,
                        ReferenceNumber = posting.ReferenceNumber,
                        AdditionalInfo = transaction.Info,
                        Balance = rates is null ? calculatedBalance : null,
                        FcBalance = rates is null ? null : calculatedBalance,
                        ReportId = transactionCompareResult.Source!.CamtReportId,
                        RemittanceInfo = posting.RemittanceInfo,
                        IsDebtorPayment = transactionCompareResult.Source.IsDebtorPayment
                    };

                    // For an account outside the key currency, the posting's Amount becomes
                    // CalculatedFcAmount, and the key-currency amount and rate are derived below.
                    if (!isKeyCurrency)
                    {
                        parsedPosting.CalculatedFcAmount = posting.Amount;

                        // When the posting itself is in the key currency, AmountFc is taken as the
                        // key amount and the rate is inverted. Example: an ExchangeRate of 0.8
                        // gives a CalculatedRate of 1.25. An ExchangeRate of zero throws
                        // DivideByZeroException.
                        if (posting.CurrencyCode == keyCurrency)
                        {
                            parsedPosting.CalculatedAmount = posting.AmountFc;
                            parsedPosting.CalculatedRate = 1M / posting.ExchangeRate;
                        }
                        else
                        {
                            // Takes the last rate whose DateFrom is on or before the transaction
                            // date, which is the newest applicable rate only if the list is in
                            // ascending DateFrom order. Example: with rates from day 1 and day 15,
                            // a transaction on day 10 gets the day 1 rate. If no rate qualifies,
                            // CalculatedRate and CalculatedAmount stay unset.
                            decimal? calculatedRate = rates!
                                .LastOrDefault(r => r.DateFrom <= transaction.Date)?.Rate;

                            if (calculatedRate.HasValue)
                            {
                                parsedPosting.CalculatedRate = calculatedRate;
                                parsedPosting.CalculatedAmount = AccountingAmountBuilder.Create()
                                    .WithExchangeRate(calculatedRate)
                                    .WithAmount(posting.Amount)
                                    .Build().Value;
                            }
                        }
                    }

                    postings.Add(parsedPosting);
                }
            }
        }

        return postings;
    }

    /// <summary>
    /// Looks up bank accounts by the filter's account number and IBAN and requires exactly one
    /// match. No match or several matches each throw a plain Exception with a message, which aborts
    /// Parse.
    /// </summary>
    private async Task<BankAccount> GetBankAccount(ReportFilter reportFilter, CancellationToken cancellationToken)
    {
        IList<BankAccount> bankAccounts = await _bankAccountSelector.GetBankAccount(reportFilter.BankAccountNumber, reportFilter.IBAN, cancellationToken);

        if (bankAccounts.Count == 0)
        {
            throw new Exception("Can't find bank account");
        }

        if (bankAccounts.Count != 1)
        {
            throw new Exception("There is more than one bank account");
        }

        return bankAccounts[0];
    }
}
