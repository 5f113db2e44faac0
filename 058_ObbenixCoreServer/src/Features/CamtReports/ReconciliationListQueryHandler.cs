/*
 * Answers ReconciliationListQuery by handing the whole request to the reconciliation-list query
 * and returning its array of statement compare results. The handler keeps only that injected
 * query.
 */
using MediatR;
using Obbenix.Core.Application.Queries.CamtReports.ReconciliationList;
using Obbenix.Core.Common.Reconciliation.CompareResults;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class ReconciliationListQueryHandler : IRequestHandler<ReconciliationListQuery, StatementCompareResult[]>
    {
        private readonly IReportReconciliationListQuery _reportReconciliationListQuery;

        public ReconciliationListQueryHandler(IReportReconciliationListQuery reportReconciliationListQuery)
        {
            // A missing dependency throws ArgumentNullException when the handler is built, not
            // later in Handle.
            _reportReconciliationListQuery = reportReconciliationListQuery ?? throw new ArgumentNullException(nameof(reportReconciliationListQuery));
        }

        public Task<StatementCompareResult[]> Handle(ReconciliationListQuery request, CancellationToken cancellationToken)
        {
            return _reportReconciliationListQuery.GetReconciliationList(request, cancellationToken);
        }
    }
}
