/*
 * Exposes an authorized POST endpoint that sends the auto-refresh command for an attachment, using
 * the caller's tenant id, through Module and returns 200 with no body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

[Authorize]
public class AddToAutoRefreshAttachmentController(IExecutionContextAccessor currentUserService) : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/attachments/{attachmentId}/auto-refresh")]
    [ApiExplorerSettings(GroupName = "Attachments Preferences")]
    public async Task<ActionResult> AddToAutoRefreshAttachment(Guid attachmentId,
        CancellationToken token)
    {
        // Without a tenant context there is no tenant id for the command, so the request stops
        // here with 400.
        if (!currentUserService.IsTenantContext)
        {
            return BadRequest(new { Message = "No tenant context" });
        }

        await Module.Send(
            new AddToAutoRefreshAttachmentCommand(currentUserService.TenantId, attachmentId),
            token);
        return Ok();
    }
}
