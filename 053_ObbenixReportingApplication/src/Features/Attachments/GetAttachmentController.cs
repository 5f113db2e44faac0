/*
 * Serves one attachment by id to authenticated callers. The route id is wrapped in a
 * GetAttachmentQuery and sent through Module. A null result becomes 404, and any other result is
 * returned with 200.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class GetAttachmentController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/attachments/{attachmentId}")]
    [ProducesResponseType<AttachmentDto>(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<AttachmentDto>> Get(Guid attachmentId, CancellationToken token)
    {
        var result = await Module.Send(new GetAttachmentQuery(attachmentId), token);

        // A null result is treated as no attachment matching the id, which is why the action
        // declares 404 alongside 200.
        if (result == null)
        {
            return NotFound();
        }

        return Ok(result);
    }
}
