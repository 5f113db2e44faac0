/*
 * Exposes an authenticated GET endpoint that reports whether provisioning of a tenant failed. It
 * sends a provisioning-status query through the module and returns the resulting DTO as the
 * response body.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

[ApiExplorerSettings(GroupName = "Tenants")]
public class GetTenantProvisioningStatusController : ApiControllerBase
{
    /// <summary>
    /// The :guid constraint keeps non-GUID ids from matching this route.
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/tenants/{tenantId:guid}/provisioning-status")]
    public Task<TenantProvisioningStatusDto> Get(Guid tenantId, CancellationToken cancellationToken) =>
        Module.Send(new GetTenantProvisioningStatusQuery(tenantId), cancellationToken);
}
