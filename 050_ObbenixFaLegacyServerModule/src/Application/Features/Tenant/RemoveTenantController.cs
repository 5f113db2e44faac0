/*
 * Exposes an admin-only DELETE endpoint that sends a remove-tenant command through the module and
 * answers 200 OK after the command completes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

[ApiExplorerSettings(GroupName = "Tenants")]
public class RemoveTenantController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [HttpDelete("/api/finance/v1/tenants/{tenantId:guid}")]
    public async Task< ActionResult> Delete(Guid tenantId, CancellationToken cancellationToken)
    {
        // If the command throws, Ok is never reached and the exception propagates.
        await Module.Send(new RemoveTenantCommand(tenantId), cancellationToken);

        return Ok();
    }
}
