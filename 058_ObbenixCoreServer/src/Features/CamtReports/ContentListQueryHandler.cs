/*
 * Answers the CAMT ContentListQuery by fetching the content for the requested report ids through
 * the content-list query and returning that result.
 */
using MediatR;
using Obbenix.Core.Application.Queries.CamtReports.ContentList;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Messages.CamtReports;
using ContentListQuery = Obbenix.Core.Messages.CamtReports.ContentListQuery;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class ContentListQueryHandler : IRequestHandler<ContentListQuery, ContentListResult>
    {
        private readonly IContentListQuery _contentListQuery;

        public ContentListQueryHandler(IContentListQuery contentListQuery)
        {
            _contentListQuery = contentListQuery ?? throw new ArgumentNullException(nameof(contentListQuery));
        }

        public async Task<ContentListResult> Handle(ContentListQuery request, CancellationToken cancellationToken)
        {
            return await _contentListQuery.GetContent(request.ReportIds, cancellationToken);
        }
    }
}
