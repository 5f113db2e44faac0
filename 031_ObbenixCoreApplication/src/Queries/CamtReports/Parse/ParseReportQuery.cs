/*
 * Parses one CAMT statement given as text and reconciles it against a FakeTargetStatementSource
 * instead of the injected sources. The text is wrapped by XmlDocumentManager. When that yields
 * null, the method returns null rather than throwing. Otherwise the manager goes to the statement
 * source as an ICamtManager, and the parsed statements are handed to the reconciliator.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Providers.ClientInfos;
using Obbenix.Core.Application.Services.CamtReports.Reconciliation;
using Obbenix.Core.Application.Services.DocumentService;
using Obbenix.Core.Common.CamtParser.Constants;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Common.Reconciliation.CompareResults;
using OBBENIX_ISO20022;
using OBBENIX_ISO20022.camt;

namespace Obbenix.Core.Application.Queries.CamtReports.Parse
{
  public class ParseReportQuery : IParseReportQuery
  {
    private readonly ISourceStatementSource _reportStatementSource;
    private readonly IReportReconciliator _reportReconciliator;
    private readonly IClientInfosProvider _clientInfoProvider;

    public ParseReportQuery(IReportReconciliator reportReconciliator, ISourceStatementSource reportStatementSource, IClientInfosProvider clientInfosProvider)
    {
      _clientInfoProvider = clientInfosProvider ?? throw new ArgumentNullException(nameof(clientInfosProvider));
      _reportReconciliator = reportReconciliator ?? throw new ArgumentNullException(nameof(reportReconciliator));
      _reportStatementSource = reportStatementSource ?? throw new ArgumentNullException(nameof(reportStatementSource));
    }

    public async Task<StatementCompareResult[]?> ParseReport(string statement, CamtParsingSettings parsingSetttings, CancellationToken cancellationToken)
    {
      var xmlDocumentManager = XmlDocumentManager.CreateXmlDocumentManager(statement);

      if (xmlDocumentManager != null)
      {
        // The as cast gives null when the manager does not implement ICamtManager, and the
        // statement source then receives null.
        var reportStatements = await _reportStatementSource.Parse(-1, parsingSetttings, xmlDocumentManager as ICamtManager, cancellationToken);
        return await _reportReconciliator.Reconcile(reportStatements, new FakeTargetStatementSource(), cancellationToken);
      }
      else
      {
        return null;
      }
    }
  }
}
