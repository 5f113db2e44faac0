/*
 * Answers GetByIdQuery by loading the report with the request's id through the report query and
 * returning that Report. The same IReportQuery type also serves this feature's file and list
 * handlers.
 */
using MediatR;
using Obbenix.Core.Application.Queries.Reports;
using Obbenix.Core.Common.DTO.Reports;
using Obbenix.Core.Messages.Reports;

namespace Obbenix.Core.Server.Features.Reports
{
    public class GetQueryHandler : IRequestHandler<GetByIdQuery, Report>
    {
        private readonly IReportQuery _reportQuery;

        public GetQueryHandler(IReportQuery reportListQuery)
        {
            _reportQuery = reportListQuery ?? throw new ArgumentNullException(nameof(reportListQuery));
        }

        public Task<Report> Handle(GetByIdQuery request, CancellationToken cancellationToken)
        {
            return _reportQuery.GetReport(request.ReportId, cancellationToken);
        }
    }
}
