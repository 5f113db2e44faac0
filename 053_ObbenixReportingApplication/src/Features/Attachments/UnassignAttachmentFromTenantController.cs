/*
 * Exposes a DELETE endpoint on an attachment's visibility that sends
 * UnassignAttachmentFromTenantCommand for the caller's tenant, taken from the execution context,
 * and returns 200 after the module finishes.
 */
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.Attachments;

namespace Obbenix.Reporting.Application.Features.Attachments;

public class UnassignAttachmentFromTenantController : ApiControllerBase
{
    [Authorize]
    [ApiExplorerSettings(GroupName = "Attachments")]
    [HttpDelete("/api/finance/v1/reporting/attachments/{attachmentId}/visibility")]
    public async Task<ActionResult> Delete(Guid attachmentId,CancellationToken cancellationToken)
    {

        // The tenant id is not part of the route; only the attachment id comes from the URL.
        await Module.Send(new UnassignAttachmentFromTenantCommand(ExecutionContext.TenantId, attachmentId), cancellationToken);
        return Ok();
    }

}
