/*
 * Answers the CAMT ParseQuery by parsing the request's statement with its parsing settings through
 * the parse-report query. It returns the array of statement compare results produced there.
 */
using MediatR;
using Obbenix.Core.Application.Queries.CamtReports.Parse;
using Obbenix.Core.Common.Reconciliation.CompareResults;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class ParseQueryHandler : IRequestHandler<ParseQuery, StatementCompareResult[]>
    {
        private readonly IParseReportQuery _parseReportQuery;

        public ParseQueryHandler(IParseReportQuery parseReportQuery)
        {
            _parseReportQuery = parseReportQuery ?? throw new ArgumentNullException(nameof(parseReportQuery));
        }

        public Task<StatementCompareResult[]> Handle(ParseQuery request, CancellationToken cancellationToken)
        {
            // The task is returned without awaiting, so this handler does no work after parsing.
            return _parseReportQuery.ParseReport(request.Statement, request.ParsingSettings, cancellationToken);
        }
    }
}
