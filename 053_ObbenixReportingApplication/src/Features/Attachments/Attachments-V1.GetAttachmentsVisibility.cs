/*
 * Exposes an HTTP GET, limited to the AdminOnly policy, that returns one attachment's visibility.
 * It wraps the route's attachment id in a query and dispatches it through the module. It also
 * declares a settings record that pairs localized title, subtitle, description and category texts
 * with a plain category name.
 */
namespace Obbenix.Reporting.Application.Features.Attachments;

using Contracts;
using Common;
using Fa.BuildingBlocks.Application.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

public record AttachmentSettingsDto(
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    string CategoryName);

public class GetAttachmentVisibilityController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Attachments")]
    [HttpGet("/api/finance/v1/reporting/attachments/{attachmentId}/visibility")]
    [ProducesResponseType(200, Type = typeof(AttachmentVisibilityDto))]
    public async Task<ActionResult<AttachmentVisibilityDto>> Get(Guid attachmentId, CancellationToken token) 
        => await Module.Send(new GetAttachmentVisibilityQuery(attachmentId), token);
}

public record GetAttachmentVisibilityQuery(Guid AttachmentId) : QueryBase<AttachmentVisibilityDto>;
