/*
 * Serves an attachment's body to authorized callers by sending a download query with the caller's
 * tenant id. It answers 404 when the query yields null and otherwise streams the bytes as the
 * response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Http.Metadata;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class DownloadAttachmentController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/attachments/{attachmentId}/body")]
    [ProducesResponseType<Stream>(200)]
    [ProducesResponseType(404)]
    public async Task<IResult> Get(Guid attachmentId, CancellationToken token)
    {
        var result = await Module.Send(new DownloadAttachmentQuery(attachmentId, ExecutionContext.TenantId), token);
        if (result is null)
            return global::Microsoft.AspNetCore.Http.Results.NotFound();

        // Null Data becomes an empty array, so the caller gets a 200 with an empty body.
        var bytes = result.Data ?? [];

        return global::Microsoft.AspNetCore.Http.Results.Stream(stream => stream.WriteAsync(bytes, 0, bytes.Length, token));
    }
}
