/*
 * Exposes a PUT endpoint that builds a settings-change command from the route id and request body
 * and sends it through Module. A NotFoundException becomes a 404 carrying its message, and
 * otherwise the endpoint returns 200.
 */
using Obbenix.Reporting.Application.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class UpdateAttachmentSettingsController : ApiControllerBase
{
    [HttpPut("/api/finance/v1/reporting/attachments/{attachmentId}/settings")]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public async Task<ActionResult> UpdateAttachmentSettings(Guid attachmentId, [FromBody] AttachmentSettingsDto settings, CancellationToken ct)
    {
        try
        {
            // The tenant comes from ExecutionContext, not from the body, and the attachment id
            // comes from the route.
            await Module.Send(new ChangeAttachmentSettingsCommand(ExecutionContext.TenantId, attachmentId, settings.Title, settings.SubTitle, settings.Description, settings.Category), ct);
        }
        catch (NotFoundException e)
        {
            // Only NotFoundException is mapped here, and any other exception passes out of the
            // action.
            return NotFound(e.Message);
        }

        return Ok();
    }
}
