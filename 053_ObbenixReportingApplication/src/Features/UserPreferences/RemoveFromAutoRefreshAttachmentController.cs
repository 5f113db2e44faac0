/*
 * Exposes a DELETE endpoint that takes an attachment out of automatic refresh for the caller. It
 * requires an authenticated user and a tenant context. The tenant id is read from the execution
 * context and sent together with the route's attachment id in a
 * RemoveFromAutoRefreshAttachmentCommand.
 */
using System;
using System.Threading.Tasks;

using MediatR;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

[Authorize]
public class RemoveFromAutoRefreshAttachmentController : ApiControllerBase
{
    private readonly IExecutionContextAccessor _currentUserService;

    public RemoveFromAutoRefreshAttachmentController(IExecutionContextAccessor currentUserService)
    {
        _currentUserService = currentUserService;
    }

    /// <summary>
    ///     Убрать вложение из автоматического обновления
    /// </summary>
    [ApiExplorerSettings(GroupName = "Attachments Preferences")]
    [HttpDelete("/api/finance/v1/reporting/attachments/{attachmentId}/auto-refresh")]
    public async Task<ActionResult> RemoveFromAutoRefreshAttachment(Guid attachmentId, CancellationToken token)
    {
        // Without a tenant context there is no tenant id for the command, so the request ends with
        // 400 and nothing is sent.
        if (!_currentUserService.IsTenantContext)
        {
            return BadRequest(new ErrorResponse<string>("No tenant context"));
        }

        await Module.Send(new RemoveFromAutoRefreshAttachmentCommand(_currentUserService.TenantId, attachmentId), token);
        return Ok();
    }
}
