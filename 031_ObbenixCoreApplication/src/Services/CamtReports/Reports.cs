using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Commands.AccountSynchronization.Synchronize;
using Obbenix.Core.Application.Providers.BankAccounts.DTO;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.CamtReports.Reconciliation;
using Obbenix.Core.Application.Services.CamtReports.Reports.Autoprocess;
using Obbenix.Core.Application.Services.DocumentService;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Server.Domain.CamtReports.DTO;
using OBBENIX_ISO20022;
using OBBENIX_ISO20022.camt;

namespace Obbenix.Core.Application.Services.CamtReports.Reports
{
    public interface IReportSaver
    {
        /// <summary>Stores a camt document; returns the ids of the reports made from it.</summary>
        Task<int[]> Save(string content, bool autoResolve, CamtParsingSettings? camtParsingSettings, CancellationToken cancellationToken);
    }

    /// <summary>
    /// Stores the file once and one report per statement of it (Type is the message number: 52, 53 or
    /// 54). With autoResolve the new reports are processed at once. Text that is no camt document is
    /// refused.
    /// </summary>
    public class ReportSaver : IReportSaver
    {
        private readonly IFileServer _fileServer;
        private readonly ICamtReportRepository _repository;
        private readonly IReportAutoprocessor _autoprocessor;

        public ReportSaver(IFileServer fileServer, ICamtReportRepository repository, IReportAutoprocessor autoprocessor)
        {
            _fileServer = fileServer ?? throw new ArgumentNullException(nameof(fileServer));
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
            _autoprocessor = autoprocessor ?? throw new ArgumentNullException(nameof(autoprocessor));
        }

        public async Task<int[]> Save(string content, bool autoResolve, CamtParsingSettings? camtParsingSettings, CancellationToken cancellationToken)
        {
            // Refused text throws before anything is stored, so no file and no report are left
            // behind.
            if (XmlDocumentManager.CreateXmlDocumentManager(content) is not ICamtManager camt)
                throw new InvalidDataException("The content is no camt document");

            Guid fileId;
            using (var stream = new MemoryStream(Constant.DEFAULT_FILE_ENCODING.GetBytes(content)))
            {
                // The file is stored once, and every report of this document shares its id. Its
                // name is the message type plus ".xml".
                fileId = await _fileServer.SaveFileAsync(stream, camt.MessageType + ".xml", cancellationToken);
            }

            var reports = new List<CamtReport>();
            foreach (var statement in camt.Statements)
            {
                // Each entry is dated by its booking date, or by its value date when there is no
                // booking date. Entries with neither are left out, and the time of day is cut off.
                var dates = statement.Entries.Select(e => e.BookingDate ?? e.ValueDate).Where(d => d.HasValue).Select(d => d!.Value.Date).ToList();
                // Type is the last two characters of the message type, so a type ending in "053"
                // gives 53. int.Parse throws when those characters are not digits. The statement's
                // own period comes first. Without it, the earliest and latest entry dates are
                // used, and today when no entry is dated.
                var report = new CamtReport
                {
                    FileId = fileId,
                    BankAccount = statement.AccountNumber,
                    IBAN = statement.IBAN,
                    Type = int.Parse(camt.MessageType.Substring(camt.MessageType.Length - 2)),
                    DateFrom = statement.FromDate?.Date ?? dates.DefaultIfEmpty(DateTime.Today).Min(),
                    DateUntil = statement.ToDate?.Date ?? dates.DefaultIfEmpty(DateTime.Today).Max(),
                    CreationDate = DateTime.Now,
                };
                // Reports are inserted one at a time after the file is saved. If an insert fails,
                // the file and the reports already inserted stay stored.
                report.Id = await _repository.Insert(report, cancellationToken);
                reports.Add(report);
            }

            // With no statement in the document there is nothing to process.
            if (autoResolve && reports.Count > 0)
            {
                // The account to book on is taken from the first report's IBAN and account number.
                var filter = new ReportFilter { IBAN = reports[0].IBAN, BankAccountNumber = reports[0].BankAccount, ParsingSettings = camtParsingSettings };
                // A null transaction id keeps Process from returning early. A null entry id books
                // every unbooked entry, and a null bank account makes the autoprocessor select one
                // from the filter.
                await _autoprocessor.Process(reports, null, null, filter, null, cancellationToken);
            }

            // The ids come in the order of the statements in the document.
            return reports.Select(r => r.Id).ToArray();
        }
    }
}

namespace Obbenix.Core.Application.Services.CamtReports.Reports.Autoprocess
{
    public interface IReportAutoprocessor
    {
        /// <summary>
        /// Books the entries of the reports that are not booked yet (only the entry camtTransactionId
        /// when given) on the bank account (the filter's when none is given); false when nothing was left
        /// to book. A given target transaction means the entry is booked already.
        /// </summary>
        Task<bool> Process(IEnumerable<CamtReport> reports, Guid? transactionId, string? camtTransactionId, ReportFilter reportFilter,
            BankAccount? bankAccount, CancellationToken cancellationToken);
    }

    /// <summary>
    /// Reconciles the reports with the books and syncs the unmatched postings with contra accounts
    /// resolved from earlier bookings (unconfirmed; postings that can't be booked are skipped).
    /// </summary>
    public class ReportAutoprocessor : IReportAutoprocessor
    {
        private readonly IReportStatementProvider _statementProvider;
        private readonly ITargetStatementSource _targetStatementSource;
        private readonly IReportReconciliator _reconciliator;
        private readonly IBankAccountSelector _bankAccountSelector;
        private readonly ISyncronizeUseCase _syncronizeUseCase;

        public ReportAutoprocessor(IReportStatementProvider statementProvider, ITargetStatementSource targetStatementSource,
            IReportReconciliator reconciliator, IBankAccountSelector bankAccountSelector, ISyncronizeUseCase syncronizeUseCase)
        {
            _statementProvider = statementProvider ?? throw new ArgumentNullException(nameof(statementProvider));
            _targetStatementSource = targetStatementSource ?? throw new ArgumentNullException(nameof(targetStatementSource));
            _reconciliator = reconciliator ?? throw new ArgumentNullException(nameof(reconciliator));
            _bankAccountSelector = bankAccountSelector ?? throw new ArgumentNullException(nameof(bankAccountSelector));
            _syncronizeUseCase = syncronizeUseCase ?? throw new ArgumentNullException(nameof(syncronizeUseCase));
        }

        public async Task<bool> Process(IEnumerable<CamtReport> reports, Guid? transactionId, string? camtTransactionId, ReportFilter reportFilter,
            BankAccount? bankAccount, CancellationToken cancellationToken)
        {
            // A given target transaction means the entry is booked already, so the reports are not
            // read at all.
            if (transactionId.HasValue)
                return true;

            var statements = await _statementProvider.GetReportStatements(reports, reportFilter.ParsingSettings, cancellationToken);
            var compared = await _reconciliator.Reconcile(statements, _targetStatementSource, cancellationToken);
            // Only transactions that come from the camt side are taken, and only the one with
            // camtTransactionId when it is given.
            var postings = compared
                .SelectMany(s => s.TransactionCompareResults)
                .Where(t => t.Source != null && (camtTransactionId == null || t.Source.Id == camtTransactionId))
                .SelectMany(t =>
                {
                    // There is one new id per camt transaction, shared by all its unmatched
                    // postings so they are booked as one transaction.
                    var id = Guid.NewGuid();
                    // A posting with a source and no target has no match in the books yet.
                    return t.PostingCompareResults.Where(p => p.Source != null && p.Target == null).Select(p => new ParsedPosting
                    {
                        TransactionId = id,
                        Date = t.Source!.Date,
                        ValueDate = t.Source.ValueDate,
                        IsDebit = p.Source!.IsDebit,
                        Amount = p.Source.Amount,
                        FcAmount = p.Source.AmountFc,
                        CurrencyCode = p.Source.CurrencyCode,
                        ExchangeRate = p.Source.ExchangeRate,
                        Text = p.Source.Text,
                        PartyName = p.Source.PartyName,
                        ReferenceNumber = p.Source.ReferenceNumber,
                        RemittanceInfo = p.Source.RemittanceInfo,
                        IsDebtorPayment = t.Source.IsDebtorPayment,
                        PersonRole = t.Source.IsDebtorPayment ? PersonRole.Debtor.Id : PersonRole.Creditor.Id,
                        ReportId = t.Source.CamtReportId,
                        IsValid = true,
                    });
                })
                .ToList();
            // False means nothing was left to book. The bank account is then not looked up.
            if (postings.Count == 0)
                return false;

            // The account is looked up only when postings exist. Single throws when the filter
            // matches no account or more than one.
            bankAccount ??= (await _bankAccountSelector.GetBankAccount(reportFilter.BankAccountNumber, reportFilter.IBAN, cancellationToken)).Single();
            return await _syncronizeUseCase.Execute(bankAccount.Account.Code, true, false, postings, true, cancellationToken);
        }
    }
}

namespace Obbenix.Core.Application.Services.DocumentService
{
    /// <summary>Files kept by the server (e.g. stored bank statements), by id.</summary>
    public interface IFileServer
    {
        Task<Stream> GetFileStreamAsync(Guid fileId, CancellationToken cancellationToken);

        Task<Guid> SaveFileAsync(Stream content, string fileName, CancellationToken cancellationToken);
    }
}
