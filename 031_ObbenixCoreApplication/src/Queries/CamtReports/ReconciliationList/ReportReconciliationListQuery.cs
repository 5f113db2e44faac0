/*
 * Builds the reconciliation list for filtered CAMT reports as a fixed pipeline. Reports matching
 * the filter come from the repository. The statement provider turns them into statements using the
 * filter's parsing settings. Statements for other accounts are then dropped. The rest are
 * reconciled against the injected target statement source, and the post-processor gets the final
 * say with the filter in hand.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.CamtReports.Reconciliation;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Common.Reconciliation.CompareResults;

namespace Obbenix.Core.Application.Queries.CamtReports.ReconciliationList
{
  public class ReportReconciliationListQuery : IReportReconciliationListQuery
  {
    private readonly IReportReconciliator _reportReconciliator;
    private readonly ICompareResultPostProcessor _compareResultPostProcessor;
    private readonly ICamtReportRepository _repository;
    private readonly IReportStatementProvider _statementProvider;
    private readonly ITargetStatementSource _dbStatementSource;

    public ReportReconciliationListQuery(IReportStatementProvider statementProvider, ITargetStatementSource dbStatementSource, IReportReconciliator reportReconciliator, ICompareResultPostProcessor compareResultPostProcessor, ICamtReportRepository repository)
    {
      _dbStatementSource = dbStatementSource ?? throw new ArgumentNullException(nameof(dbStatementSource));
      _statementProvider = statementProvider ?? throw new ArgumentNullException(nameof(statementProvider));
      _reportReconciliator = reportReconciliator ?? throw new ArgumentNullException(nameof(reportReconciliator));
      _compareResultPostProcessor = compareResultPostProcessor ?? throw new ArgumentNullException(nameof(compareResultPostProcessor));
      _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    public async Task<StatementCompareResult[]> GetReconciliationList(Common.DTO.CamtReports.ReportFilter reportFilter, CancellationToken cancellationToken)
    {
      var reports = await _repository.GetReports(reportFilter.BankAccountNumber, reportFilter.IBAN, reportFilter.AltIBAN, reportFilter.DateFrom, reportFilter.DateUntil, reportFilter.Type,
        reportFilter.ReportIds, cancellationToken);
      var statements = await _statementProvider.GetReportStatements(reports, reportFilter.ParsingSettings, cancellationToken);
      // A statement is kept when it has no IBAN, or when its IBAN equals the filter's IBAN or
      // AltIBAN. For example, with IBAN A and AltIBAN B, statements for A, for B and with no IBAN
      // pass, while one for C is dropped. String equality is ordinal and case-sensitive, so
      // differently spaced or cased IBANs do not match.
      statements = statements.Where(s => s.IBAN == null || s.IBAN == reportFilter.IBAN || s.IBAN == reportFilter.AltIBAN);
      var compareResults = await _reportReconciliator.Reconcile(statements, _dbStatementSource, cancellationToken);
      return await _compareResultPostProcessor.PostProcess(reportFilter, compareResults, cancellationToken);
    }
  }
}
