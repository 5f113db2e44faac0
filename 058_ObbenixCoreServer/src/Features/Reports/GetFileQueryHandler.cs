/*
 * Answers GetFile by asking the report query for the file of the request's report id and returning
 * the string produced there, without changing it.
 */
using MediatR;
using Obbenix.Core.Application.Queries.Reports;
using Obbenix.Core.Messages.Reports;

namespace Obbenix.Core.Server.Features.Reports
{
    public class GetFileQueryHandler : IRequestHandler<GetFile, string>
    {
        private readonly IReportQuery _reportQuery;

        public GetFileQueryHandler(IReportQuery reportListQuery)
        {
            _reportQuery = reportListQuery ?? throw new ArgumentNullException(nameof(reportListQuery));
        }

        public Task<string> Handle(GetFile request, CancellationToken cancellationToken)
        {
            return _reportQuery.GetReportFile(request.ReportId, cancellationToken);
        }
    }
}
