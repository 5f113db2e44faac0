/*
 * Answers the Reports ListQuery by passing the whole request to the report query's GetReports. It
 * returns the ListResult from the Reports DTO namespace imported here.
 */
using MediatR;
using Obbenix.Core.Application.Queries.Reports;
using Obbenix.Core.Common.DTO.Reports;
using Obbenix.Core.Messages.Reports;

namespace Obbenix.Core.Server.Features.Reports
{
    public class ListQueryHandler : IRequestHandler<ListQuery, ListResult>
    {
        private readonly IReportQuery _reportListQuery;

        public ListQueryHandler(IReportQuery reportListQuery)
        {
            _reportListQuery = reportListQuery ?? throw new ArgumentNullException(nameof(reportListQuery));
        }

        public Task<ListResult> Handle(ListQuery request, CancellationToken cancellationToken)
        {
            return _reportListQuery.GetReports(request, cancellationToken);
        }
    }
}
