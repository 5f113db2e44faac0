using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Providers.BankAccounts;
using Obbenix.Core.Application.Providers.BankAccounts.DTO;
using Obbenix.Core.Application.Providers.Postings;
using Obbenix.Core.Application.Services.DocumentService;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Common.Reconciliation.CompareResults;
using Obbenix.Core.Common.Reconciliation.Entities;
using Obbenix.Core.Server.Domain.CamtReports.DTO;
using OBBENIX_ISO20022;
using OBBENIX_ISO20022.camt;

namespace Obbenix.Core.Application.Services.CamtReports.Reconciliation
{
    /// <summary>Turns a camt document into statements.</summary>
    public interface ISourceStatementSource
    {
        Task<IEnumerable<CamtStatement>> Parse(int reportId, CamtParsingSettings parsingSettings, ICamtManager camtManager, CancellationToken cancellationToken);
    }

    /// <summary>What is booked for the account and period of a statement.</summary>
    public interface ITargetStatementSource
    {
        Task<TargetStatement> Get(CamtStatement statement, CancellationToken cancellationToken);
    }

    public interface IReportReconciliator
    {
        Task<StatementCompareResult[]> Reconcile(IEnumerable<CamtStatement> statements, ITargetStatementSource targetSource, CancellationToken cancellationToken);
    }

    /// <summary>The statements of stored reports.</summary>
    public interface IReportStatementProvider
    {
        Task<IEnumerable<CamtStatement>> GetReportStatements(IEnumerable<CamtReport> reports, CamtParsingSettings parsingSettings, CancellationToken cancellationToken);
    }

    public interface ICompareResultPostProcessor
    {
        Task<StatementCompareResult[]> PostProcess(ReportFilter reportFilter, StatementCompareResult[] compareResults, CancellationToken cancellationToken);
    }

    /// <summary>Finds the client's bank accounts by account number or IBAN.</summary>
    public interface IBankAccountSelector
    {
        Task<IList<BankAccount>> GetBankAccount(string accountNumber, string iban, CancellationToken cancellationToken);
    }

    /// <summary>Nothing is booked: every entry of a statement stays unmatched.</summary>
    public class FakeTargetStatementSource : ITargetStatementSource
    {
        /// <summary>
        /// Used where no booked data is wanted; every statement comes back with an empty target.
        /// </summary>
        public Task<TargetStatement> Get(CamtStatement statement, CancellationToken cancellationToken) => Task.FromResult(new TargetStatement());
    }

    /// <summary>
    /// Each camt statement becomes one statement. An entry (money received is IsDebtorPayment and a
    /// debit on the bank account) gives one posting per transaction detail, or one posting for the whole
    /// entry when it has no details or batch bookings are not split. Amounts are in the account's
    /// currency; AmountFc and CurrencyCode are the instructed ones where given.
    /// </summary>
    public class SourceStatementSource : ISourceStatementSource
    {
        public Task<IEnumerable<CamtStatement>> Parse(int reportId, CamtParsingSettings parsingSettings, ICamtManager camtManager, CancellationToken cancellationToken)
        {
            // Without settings, batch bookings are split.
            var split = parsingSettings?.SplitBatchBookings ?? true;
            var result = camtManager.Statements.Select(s =>
            {
                var transactions = s.Entries.Select(e => ToTransaction(reportId, e, split)).ToList();
                return new CamtStatement
                {
                    CamtReportId = reportId,
                    Id = s.Id,
                    IBAN = s.IBAN,
                    CurrencyCode = s.Currency,
                    DateFrom = s.FromDate?.Date ?? transactions.Select(t => t.Date).DefaultIfEmpty().Min(),
                    DateUntil = s.ToDate?.Date ?? transactions.Select(t => t.Date).DefaultIfEmpty().Max(),
                    BalanceFrom = s.OpeningBalance ?? 0M,
                    BalanceUntil = s.ClosingBalance,
                    Transactions = transactions,
                };
            }).ToList();
            return Task.FromResult<IEnumerable<CamtStatement>>(result);
        }

        private static CamtTransaction ToTransaction(int reportId, Entry entry, bool split)
        {
            // CRDT means money received on the bank account, which is booked as a debit on the
            // money account.
            var received = entry.CreditDebitCode == CreditDebitCode.CRDT;
            var transaction = new CamtTransaction
            {
                CamtReportId = reportId,
                Id = entry.Reference,
                Date = (entry.BookingDate ?? entry.ValueDate ?? DateTime.MinValue).Date,
                ValueDate = entry.ValueDate,
                IsDebtorPayment = received,
                Info = entry.AdditionalInfo,
            };

            // Unsplit, the posting carries the entry amount. Detail texts and references are used
            // only when there is exactly one detail.
            if (!split || entry.TransactionDetails.Count == 0)
            {
                var single = entry.TransactionDetails.Count == 1 ? entry.TransactionDetails[0] : null;
                transaction.Postings.Add(ToPosting(entry, single, entry.Amount, received));
            }
            else
            {
                foreach (var details in entry.TransactionDetails)
                {
                    // A detail without an amount takes the entry amount only if it is the sole
                    // detail, otherwise 0. For example, entry 300 with details 100, none, 200
                    // gives 100, 0, 200.
                    var amount = details.Amount ?? (entry.TransactionDetails.Count == 1 ? entry.Amount : 0M);
                    // A detail's own credit/debit code overrides the entry's.
                    var isReceived = details.CreditDebitCode.HasValue ? details.CreditDebitCode == CreditDebitCode.CRDT : received;
                    transaction.Postings.Add(ToPosting(entry, details, amount, isReceived));
                }
            }

            return transaction;
        }

        private static CamtPosting ToPosting(Entry entry, TransactionDetails? details, decimal amount, bool received)
        {
            // Without instructed values, AmountFc equals the amount and the rate is 1. Text
            // prefers remittance info, then the detail's, then the entry's additional info.
            return new CamtPosting
            {
                Amount = amount,
                AmountFc = details?.InstructedAmount ?? amount,
                CurrencyCode = details?.InstructedCurrency ?? details?.Currency ?? entry.Currency,
                ExchangeRate = details?.ExchangeRate ?? 1M,
                IsDebit = received,
                Text = details?.RemittanceInfo ?? details?.AdditionalInfo ?? entry.AdditionalInfo,
                PartyName = details?.PartyName,
                ReferenceNumber = details?.Ref,
                RemittanceInfo = details?.RemittanceInfo,
            };
        }
    }

    /// <summary>
    /// Pairs every posting of a statement with a booked posting of the same day, side and amount that
    /// is not paired yet; booked postings left over are listed as transactions without source.
    /// </summary>
    public class ReportReconciliator : IReportReconciliator
    {
        public async Task<StatementCompareResult[]> Reconcile(IEnumerable<CamtStatement> statements, ITargetStatementSource targetSource, CancellationToken cancellationToken)
        {
            var results = new List<StatementCompareResult>();
            foreach (var statement in statements)
            {
                // The booked postings are copied into a list so that each one can be removed once
                // paired and never matched twice.
                var booked = (await targetSource.Get(statement, cancellationToken)).Postings.ToList();
                var result = new StatementCompareResult { Source = statement };
                foreach (var transaction in statement.Transactions)
                {
                    var transactionResult = new TransactionCompareResult { Source = transaction };
                    foreach (var posting in transaction.Postings)
                    {
                        // Greedy, first fit in statement order, compared by the transaction's
                        // date, not the value date. For example, two received 50.00 postings and
                        // two booked 50.00 on that day pair off in order, and a third 50.00 stays
                        // unmatched.
                        var match = booked.FirstOrDefault(b => b.Date.Date == transaction.Date.Date && b.IsDebit == posting.IsDebit && b.Amount == posting.Amount);
                        if (match != null)
                        {
                            booked.Remove(match);
                            // The transaction takes the id of its first matched posting; later
                            // matches of other transactions do not replace it.
                            transactionResult.TargetTransactionId ??= match.TransactionId;
                        }

                        // Unmatched source postings are kept with a null Target.
                        transactionResult.PostingCompareResults.Add(new PostingCompareResult { Source = posting, Target = match });
                    }

                    result.TransactionCompareResults.Add(transactionResult);
                }

                // Each leftover booked posting becomes its own result with no Source, after all
                // statement transactions.
                result.TransactionCompareResults.AddRange(booked.Select(b => new TransactionCompareResult
                {
                    TargetTransactionId = b.TransactionId,
                    PostingCompareResults = [new PostingCompareResult { Target = b }],
                }));
                results.Add(result);
            }

            return results.ToArray();
        }
    }

    /// <summary>Reads each report's file from the file server and parses it.</summary>
    public class ReportStatementProvider : IReportStatementProvider
    {
        private readonly IFileServer _fileServer;
        private readonly ISourceStatementSource _sourceStatementSource;

        public ReportStatementProvider(IFileServer fileServer, ISourceStatementSource sourceStatementSource)
        {
            _fileServer = fileServer ?? throw new ArgumentNullException(nameof(fileServer));
            _sourceStatementSource = sourceStatementSource ?? throw new ArgumentNullException(nameof(sourceStatementSource));
        }

        public async Task<IEnumerable<CamtStatement>> GetReportStatements(IEnumerable<CamtReport> reports, CamtParsingSettings parsingSettings, CancellationToken cancellationToken)
        {
            var result = new List<CamtStatement>();
            foreach (var report in reports)
            {
                string content;
                // The whole file is read and the stream disposed before parsing.
                using (var stream = await _fileServer.GetFileStreamAsync(report.FileId, cancellationToken))
                using (var reader = new StreamReader(stream, Constant.DEFAULT_FILE_ENCODING))
                {
                    content = await reader.ReadToEndAsync(cancellationToken);
                }

                // Documents that are not camt are skipped without error.
                if (XmlDocumentManager.CreateXmlDocumentManager(content) is ICamtManager camt)
                    result.AddRange(await _sourceStatementSource.Parse(report.Id, parsingSettings, camt, cancellationToken));
            }

            return result;
        }
    }

    /// <summary>With OnlyUnprocessed, entries whose postings are all booked are left out.</summary>
    public class CompareResultPostProcessor : ICompareResultPostProcessor
    {
        public Task<StatementCompareResult[]> PostProcess(ReportFilter reportFilter, StatementCompareResult[] compareResults, CancellationToken cancellationToken)
        {
            // The result lists are changed in place and the same array is returned.
            if (reportFilter.OnlyUnprocessed)
            {
                foreach (var statement in compareResults)
                {
                    // Results without Source, which are booked-only, are always kept. All is true
                    // for an empty list, so a transaction without postings is also removed.
                    statement.TransactionCompareResults.RemoveAll(t => t.Source != null && t.PostingCompareResults.All(p => p.IsMatched));
                }
            }

            return Task.FromResult(compareResults);
        }
    }

    /// <summary>Account number and IBAN are compared without spaces and case; an empty criterion matches nothing.</summary>
    public class BankAccountSelector : IBankAccountSelector
    {
        private readonly IBankAccountsProvider _bankAccountsProvider;

        public BankAccountSelector(IBankAccountsProvider bankAccountsProvider)
        {
            _bankAccountsProvider = bankAccountsProvider ?? throw new ArgumentNullException(nameof(bankAccountsProvider));
        }

        public async Task<IList<BankAccount>> GetBankAccount(string accountNumber, string iban, CancellationToken cancellationToken)
        {
            // Null becomes empty, and an empty criterion is excluded by the length checks below.
            static string Normalize(string value) => (value ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            var number = Normalize(accountNumber);
            var ibanKey = Normalize(iban);
            // All accounts are loaded and filtered in memory. A match on account number, IBAN or
            // AltIban suffices.
            return (await _bankAccountsProvider.GetAll(cancellationToken))
                .Where(b => (number.Length > 0 && Normalize(b.AccountNum) == number)
                            || (ibanKey.Length > 0 && (Normalize(b.IBAN) == ibanKey || Normalize(b.AltIban) == ibanKey)))
                .ToList();
        }
    }

    /// <summary>The postings booked on the bank account of the statement's IBAN in its period.</summary>
    public class DbTargetStatementSource : ITargetStatementSource
    {
        private readonly IBankAccountSelector _bankAccountSelector;
        private readonly IPostingsProvider _postingsProvider;

        public DbTargetStatementSource(IBankAccountSelector bankAccountSelector, IPostingsProvider postingsProvider)
        {
            _bankAccountSelector = bankAccountSelector ?? throw new ArgumentNullException(nameof(bankAccountSelector));
            _postingsProvider = postingsProvider ?? throw new ArgumentNullException(nameof(postingsProvider));
        }

        public async Task<TargetStatement> Get(CamtStatement statement, CancellationToken cancellationToken)
        {
            var result = new TargetStatement();
            // No account number is passed, so only the IBAN can match.
            var accounts = await _bankAccountSelector.GetBankAccount(null, statement.IBAN, cancellationToken);
            // Only the first matching account is read. With none, the target is empty and every
            // entry stays unmatched.
            foreach (var account in accounts.Take(1))
            {
                var postings = await _postingsProvider.GetPostingsByDatesAndAccountCode(statement.DateFrom, statement.DateUntil, account.Account.Code, cancellationToken);
                // Deleted postings are never offered for matching.
                result.Postings.AddRange(postings.Where(p => !p.IsDeleted).Select(p => new BookedPosting
                {
                    TransactionId = p.TransactionId,
                    DocNum = p.DocNum,
                    Date = p.Date,
                    Amount = p.Amount,
                    IsDebit = p.IsDebit,
                    Text = p.Text,
                    ReferenceNumber = p.ReferenceNumber,
                }));
            }

            return result;
        }
    }
}
