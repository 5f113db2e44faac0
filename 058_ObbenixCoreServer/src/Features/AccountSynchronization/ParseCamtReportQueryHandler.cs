/*
 * Answers the messaging ParseCamtReportQuery by passing its report filter and balance-error flag
 * to the injected parse query and returning that synchronization result unchanged.
 */
using MediatR;
using Obbenix.Core.Application.Queries.AccountSynchronization.ParseCamtReport;
using Obbenix.Core.Messages.Accounting.Synchronization;
using ParseCamtReportQuery = Obbenix.Core.Messages.Accounting.Synchronization.ParseCamtReportQuery;

namespace Obbenix.Core.Server.Features.AccountSynchronization
{
    public class ParseCamtReportQueryHandler : IRequestHandler<ParseCamtReportQuery, SynchronizationResult>
    {
        private readonly IParseCamtReportQuery _parseQuery;

        public ParseCamtReportQueryHandler(IParseCamtReportQuery parseQuery)
        {
            _parseQuery = parseQuery ?? throw new ArgumentNullException(nameof(parseQuery));
        }

        public Task<SynchronizationResult> Handle(ParseCamtReportQuery request, CancellationToken cancellationToken)
        {
            return _parseQuery.Parse(request.ReportFilter, request.ShowBalanceErrors, cancellationToken);
        }
    }
}
