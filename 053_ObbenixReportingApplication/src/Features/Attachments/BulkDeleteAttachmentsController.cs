/*
 * Exposes the admin-only bulk delete endpoint: it forwards the posted ids as a
 * BulkDeleteAttachmentsCommand through Module and answers 200 OK with no body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

public class BulkDeleteAttachmentsController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Attachments")]
    [HttpPost("/api/finance/v1/reporting/attachments/admin/bulk-delete")]
    public async Task<ActionResult> Delete([FromBody] BulkDeleteAttachmentsDto dto, CancellationToken token)
    {
        // Any exception from Send skips the Ok below.
        await Module.Send(new BulkDeleteAttachmentsCommand(dto.AttachmentIds), token);

        return Ok();
    }
}
