/*
 * Exposes POST on attachments/{attachmentId}/clone, turning the route id and the caller's tenant
 * into a clone command whose result is returned as 200 OK.
 */
using Obbenix.Reporting.Application.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Features.Attachments;

[ApiExplorerSettings(GroupName = "Attachments")]
[Authorize]
public class CloneAttachmentController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/attachments/{attachmentId}/clone")]
    public async Task<ActionResult<AttachmentDto>> Clone(
        [Required] Guid attachmentId,
        CancellationToken token)
    {
        // The tenant comes from the execution context, and the request supplies only the
        // attachment id.
        var result = await Module.Send(new CloneAttachmentCommand(
            ExecutionContext.TenantId,
            attachmentId
        ), token);
        return Ok(result);
    }
}
