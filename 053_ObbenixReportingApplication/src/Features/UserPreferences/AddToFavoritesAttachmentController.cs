/*
 * Exposes an authorized POST endpoint that sends AddToFavoritesAttachmentCommand with the caller's
 * tenant id and the attachment id through Module, and returns 200 with no body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

[Authorize]
public class AddToFavoritesAttachmentController(IExecutionContextAccessor currentUserService) : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/attachments/{attachmentId}/favorites")]
    [ApiExplorerSettings(GroupName = "Attachments Preferences")]
    public async Task<ActionResult> AddToFavoritesAttachment(Guid attachmentId,
        CancellationToken token)
    {
        // A caller outside a tenant context gets 400, and no command is sent.
        if (!currentUserService.IsTenantContext)
        {
            return BadRequest(new { Message = "No tenant context" });
        }

        await Module.Send(
            new AddToFavoritesAttachmentCommand(currentUserService.TenantId, attachmentId),
            token);
        return Ok();
    }
}
