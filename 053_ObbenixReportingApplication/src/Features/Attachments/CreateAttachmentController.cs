/*
 * Exposes POST /api/finance/v1/reporting/attachments. It copies the body's fields into a create
 * command, adds the caller's tenant from the execution context and returns the resulting
 * AttachmentDto as 200 OK.
 */
using Obbenix.Reporting.Application.Common;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Features.Attachments;

[ApiExplorerSettings(GroupName = "Attachments")]
[Authorize]
public class CreateAttachmentController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/attachments")]
    public async Task<ActionResult<AttachmentDto>> CreateAttachment(
        CreateAttachmentDto dto,
        CancellationToken token)
    {
        // The arguments are positional, so their order must match the CreateAttachmentCommand
        // constructor.
        var result = await Module.Send(new CreateAttachmentCommand(
            ExecutionContext.TenantId,
            dto.Id,
            dto.Title,
            dto.SubTitle,
            dto.Description,
            dto.Category,
            dto.TemplateId
        ), token);
        return Ok(result);
    }
}
