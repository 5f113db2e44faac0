/*
 * Exposes an admin-only GET endpoint that sends a parameterless list query and returns the
 * resulting AdminAttachmentDto list wrapped in a 200 OK.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

public class GetAdminAttachmentListController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Attachments")]
    [HttpGet("/api/finance/v1/reporting/attachments/admin")]
    [ProducesResponseType<IReadOnlyList<AdminAttachmentDto>>(200)]
    public async Task<ActionResult<IReadOnlyList<AdminAttachmentDto>>> Get(CancellationToken token)
    {
        var response = await Module.Send(new GetAdminAttachmentListQuery(), token);
        return Ok(response);
    }
}
