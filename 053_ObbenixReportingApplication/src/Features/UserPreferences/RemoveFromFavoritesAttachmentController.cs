/*
 * Exposes an authorized DELETE endpoint that removes an attachment from the caller's favorites,
 * along with the command it sends and that command's validator. The action checks for a tenant
 * context and pairs the context's tenant id with the route's attachment id. It sends the command
 * through Module and answers 200 with no body.
 */
using FluentValidation;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;

using System;
using System.Threading.Tasks;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;


namespace Obbenix.Reporting.Application.Features.UserPreferences;


[Authorize]
public class RemoveFromFavoritesAttachmentController(IExecutionContextAccessor currentUserService) : ApiControllerBase
{
    private readonly IExecutionContextAccessor _currentUserService = currentUserService;

    [ApiExplorerSettings(GroupName = "Attachments Preferences")]
    [HttpDelete("/api/finance/v1/reporting/attachments/{attachmentId}/favorites")]
    public async Task<ActionResult> RemoveFromFavoritesAttachment(Guid attachmentId, CancellationToken token)
    {

        // Without a tenant context there is no tenant id to send, so the call stops here with 400.
        if (!_currentUserService.IsTenantContext)
        {
            return BadRequest(new { Message = "No tenant context" });
        }

        var tenantId = _currentUserService.TenantId;

        await Module.Send(new RemoveFromFavoritesAttachmentCommand(tenantId, attachmentId), token);

        return Ok();
    }

}

public record RemoveFromFavoritesAttachmentCommand(Guid TenantId, Guid AttachmentId)
    : TenantCommandBase(TenantId)
{

}

public sealed class RemoveFromFavoritesAttachmentCommandValidator : AbstractValidator<RemoveFromFavoritesAttachmentCommand>
{

    public RemoveFromFavoritesAttachmentCommandValidator(IStringLocalizer<RemoveFromFavoritesAttachmentCommand> localizer)
    {
        // Guid.Empty fails NotEmpty; TenantId has no rule here.
        RuleFor(v => v.AttachmentId)
        .NotEmpty().WithMessage(x => localizer["AttachmentId is required"]); ;
    }
}
