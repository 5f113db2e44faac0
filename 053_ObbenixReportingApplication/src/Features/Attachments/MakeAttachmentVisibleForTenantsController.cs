/*
 * HTTP POST endpoint that takes a tenant id list for an attachment. It forwards the list with the
 * route id as MakeAttachmentVisibleForTenantsCommand through the module. Access is limited to the
 * AdminOnly policy, and the command also carries its own permission attribute.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.Attachments;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

public class MakeAttachmentVisibleForTenantsController : ApiControllerBase
{
    /// <summary>
    /// Makes attachment visible for tenants
    /// </summary>
    /// <param name="attachmentId"></param>
    /// <param name="dto"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName="Attachments")]
    [HttpPost("/api/finance/v1/reporting/attachments/{attachmentId}/visibility")]
    public async Task<ActionResult> Create(Guid attachmentId, AttachmentTenantsDto dto,
        CancellationToken cancellationToken)
    {
        await Module.Send(new MakeAttachmentVisibleForTenantsCommand(attachmentId, dto.TenantIds), cancellationToken);
        // Reached only when Send completes without throwing, so any exception from the pipeline
        // propagates instead of this empty 200 response.
        return Ok();
    }
}
