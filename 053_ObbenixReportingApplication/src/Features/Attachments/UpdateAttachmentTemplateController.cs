/*
 * Exposes an admin-only PUT endpoint that sends a template-change command built from the current
 * tenant, the route attachment id and the body's template id. It returns 200 once the send
 * completes.
 */
using Obbenix.Reporting.Application.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Attachments")]
public class UpdateAttachmentTemplateController : ApiControllerBase
{
    [HttpPut("/api/finance/v1/reporting/attachments/{attachmentId}/template")]
    public async Task<ActionResult> Update(Guid attachmentId, [FromBody] UpdateAttachmentTemplateDto dto, CancellationToken token)
    {
        // No exception is caught here, so any failure from the send leaves the action unhandled.
        await Module.Send(new UpdateAttachmentTemplateCommand(ExecutionContext.TenantId, attachmentId, dto.TemplateId), token);

        return Ok();
    }
}
