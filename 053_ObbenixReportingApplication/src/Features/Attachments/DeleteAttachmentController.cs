/*
 * Exposes attachment deletion as an authorized HTTP DELETE endpoint that forwards the request to
 * the module as a DeleteAttachmentCommand.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class DeleteAttachmentController : ApiControllerBase
{
    [HttpDelete("/api/finance/v1/reporting/attachments/{attachmentId}")]
    public async Task<ActionResult> Delete(Guid attachmentId, CancellationToken cancellationToken)
    {
        // The tenant comes from ExecutionContext, not the route; Ok is returned only after Send
        // completes.
        await Module.Send(new DeleteAttachmentCommand(ExecutionContext.TenantId, attachmentId), cancellationToken);

        return Ok();
    }
}
