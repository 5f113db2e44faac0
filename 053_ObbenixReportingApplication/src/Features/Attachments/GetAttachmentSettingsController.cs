using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

/// <summary>
/// Manages attachment (report) property retrieval.
/// </summary>
[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class GetAttachmentSettingsController : ApiControllerBase
{
    /// <summary>
    /// Retrieves the properties of a specific attachment. Requires *reporting.attachments.properties* permission.
    /// </summary>
    /// <param name="attachmentId">The unique identifier of the attachment.</param>
    /// <returns>The attachment properties, or not found if the attachment doesn't exist.</returns>
    [HttpGet("/api/finance/v1/reporting/attachments/{attachmentId}/settings")]
    [ProducesResponseType(typeof(AttachmentSettingsDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<AttachmentSettingsDto>> GetAttachmentSettings(
        Guid attachmentId,
        CancellationToken token)
    {
        // The specific permission is declared on the query rather than on this action, so the
        // class-level Authorize attribute only requires an authenticated caller. The token is
        // passed on so that an aborted request can stop the query.
        var attachment = await Module.Send(new GetAttachmentSettingsQuery(attachmentId), token);

        // A null result means no attachment has this identifier, and it becomes a 404 with no
        // body.
        return attachment is null
            ? NotFound()
            : Ok(attachment);
    }
}
