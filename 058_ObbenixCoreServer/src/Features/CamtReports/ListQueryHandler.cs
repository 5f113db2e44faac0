/*
 * Answers the CAMT ListQuery by passing the whole request to the report-list query and returning
 * its ListResult. The handler keeps only that query and adds no logic of its own.
 */
using MediatR;
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Queries.CamtReports.List;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class ListQueryHandler : IRequestHandler<ListQuery, ListResult>
    {
        private readonly IReportListQuery _reportListQuery;

        public ListQueryHandler(IReportListQuery reportListQuery, ICamtReportRepository reportRepository, ICamtReportMapper mapper)
        {
            _reportListQuery = reportListQuery ?? throw new ArgumentNullException(nameof(reportListQuery));
        }

        public Task<ListResult> Handle(ListQuery request, CancellationToken cancellationToken)
        {
            // Because the request is passed whole, every field that GetReports reads comes
            // straight from the caller.
            return _reportListQuery.GetReports(request, cancellationToken);
        }
    }
}
