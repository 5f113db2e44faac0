/*
 * Exposes two POST endpoints, limited to the AdminOnly authorization policy, that assign a balance
 * or cost-center cockpit to tenants. Each copies the route id and the body's tenant ids and code
 * lists into a command and awaits Module.Send, returning no content.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Base;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Obbenix.Fa.Cockpits.Application.Features;

[Authorize(Policy = "AdminOnly")]
public class CockpitAssignController : ApiControllerBase
{
    /// <summary>
    /// The guid constraint means a non-GUID cockpit id does not match this route.
    /// </summary>
    [HttpPost("/api/finance/v1/cockpits/balance/{cockpitId:guid}/tenants")]
    public async Task AssignBalanceCockpitToTenants(Guid cockpitId, [FromBody] CockpitDto cockpit, CancellationToken cancellationToken = default)
    {
        await Module.Send(new AssignBalanceCockpitToTenantCommand(cockpitId, cockpit.tenantIds, cockpit.Codes), cancellationToken);
    }

    [HttpPost("/api/finance/v1/cockpits/cost-center/{cockpitId:guid}/tenants")]
    public async Task AssignCostCenterCockpitToTenants(Guid cockpitId, [FromBody] CockpitCostCenterDto cockpit, CancellationToken cancellationToken = default)
    {
        await Module.Send(new AssignCostCenterCockpitToTenantCommand(cockpitId, cockpit.tenantIds, cockpit.AccountCodes, cockpit.CostCenterCodes), cancellationToken);
    }


}



public record CockpitDto(Guid[] tenantIds, List<string> Codes);

/// <summary>
/// Keeps account codes and cost-center codes as separate lists, passed to the command in that order
/// after the tenant ids.
/// </summary>
public record CockpitCostCenterDto(Guid[] tenantIds, List<string> AccountCodes, List<string> CostCenterCodes);
