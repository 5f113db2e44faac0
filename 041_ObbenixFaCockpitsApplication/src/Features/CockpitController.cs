/*
 * Serves authenticated endpoints for listing cockpits, reading a cockpit's type, and creating,
 * updating, cloning, deleting and evaluating cost-center cockpits. Every action wraps its route,
 * query or body values in a query or command and awaits Module.Send with the request's
 * cancellation token, so the controller keeps no state of its own. The balance endpoint chains two
 * sends: it loads the cockpit definition, then passes it with the date range to the balance query.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Base;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Rest.Client.Services.Cockpits;

namespace Obbenix.Fa.Cockpits.Application.Features;





/// <summary>
/// Requires an authenticated user but names no policy.
/// </summary>
[Authorize]
public class CockpitController : ApiControllerBase
{
    #region " Get "

    [HttpGet("/api/finance/v1/cockpit/all")]
    public async Task<IReadOnlyList<CockpitInfoDto>> GetAll(CancellationToken cancellationToken)
    {
        return await Module.Send(new GetCockpitListQuery(), cancellationToken);
    }
    [HttpGet("/api/finance/v1/cockpit/tenants/{tenantId:guid}")]
    public async Task<IReadOnlyList<CockpitInfoDto>> GetAllForTenant([FromRoute] Guid tenantId, CancellationToken cancellationToken)
    {
        // Reuses the list query with a tenant id; GetAll sends the same query without one.
        return await Module.Send(new GetCockpitListQuery(tenantId), cancellationToken);
    }    
    [HttpGet("/api/finance/v1/cockpit/categories/{categoryId:guid}")]
    public async Task<IReadOnlyList<CockpitInfoDto>> GetAllForcategory([FromRoute] Guid categoryId, CancellationToken cancellationToken)
    {
        return await Module.Send(new GetCockpitsForCategory(categoryId), cancellationToken);
    }    
    [HttpGet("/api/finance/v1/cockpit/{cockpitId:guid}/type")]
    public async Task<CockpitTypes> GetCockpitTypeById([FromRoute] Guid cockpitId, CancellationToken cancellationToken)
    {
        return await Module.Send(new GetCockpitTypeByIdQuery(cockpitId), cancellationToken);
    }    



    #endregion

    #region " CostCenter "
    [HttpGet("/api/finance/v1/cockpit/cost-center/{cockpitId:guid}")]
    public async Task<ActionResult<CostCenterCockpitDto>> Get([FromRoute] Guid cockpitId, CancellationToken cancellationToken)
    {
        return await Module.Send(new GetCostCenterCockpitQuery(cockpitId), cancellationToken);
    }

    [HttpPost("/api/finance/v1/cockpit/cost-center")]
    public async Task<ActionResult<Guid>> Create(CostCenterCockpitDto cockpit, CancellationToken cancellationToken)
    {
        // Responds with the Guid returned by the add command.
        return await Module.Send(new AddCostCenterCockpitCommand(cockpit), cancellationToken);
    }

    [HttpPut("/api/finance/v1/cockpit/cost-center")]
    public async Task Update(CostCenterCockpitDto cockpit, CancellationToken cancellationToken)
    {
        await Module.Send(new UpdateCostCenterCockpitCommand(cockpit), cancellationToken);
    }


    /// <summary>
    /// Unlike the other routes, the cockpit id comes from the query string, for example POST
    /// /api/finance/v1/cockpit/cost-center/clone?cockpitId=&lt;guid&gt;.
    /// </summary>
    [HttpPost("/api/finance/v1/cockpit/cost-center/clone")]
    public async Task Clone([FromQuery] Guid cockpitId, CancellationToken cancellationToken)
    {
        await Module.Send(new CloneCostCenterCockpitCommand(cockpitId), cancellationToken);
    }


    /// <summary>
    /// The route has no type segment and the command takes only the id, so it is not tied to
    /// cost-center cockpits.
    /// </summary>
    [HttpDelete("/api/finance/v1/cockpit/{cockpitId:guid}")]
    public async Task Delete([FromRoute] Guid cockpitId, CancellationToken cancellationToken)
    {
        await Module.Send(new DeleteCockpitCommand(cockpitId), cancellationToken);
    }



    /// <summary>
    /// dateFrom and dateUntil are bound from route segments as DateTime, so each must be a value
    /// the binder parses, such as an ISO yyyy-MM-dd string.
    /// </summary>
    [HttpGet("/api/finance/v1/cockpit/cost-center/{cockpitId:guid}/date/{dateFrom}/{dateUntil}")]
    public async Task<ActionResult<CCAccountResponse>> GetCoaBalance([FromRoute] Guid cockpitId, [FromRoute] DateTime dateFrom, [FromRoute] DateTime dateUntil, CancellationToken cancellationToken)
    {
        // Loads the whole cockpit first, because the balance query takes the cockpit DTO rather
        // than its id.
        var coa = await Module.Send(new GetCostCenterCockpitQuery(cockpitId), cancellationToken);
        // An unknown cockpit gives an empty response with empty item and string arrays instead of
        // an error.
        if (coa == null)
        {

                            return new CCAccountResponse(Array.Empty<CCAccountResponseItem>(), Array.Empty<string>());
        }
        return await Module.Send(new GetCCCockpitQuery(coa, dateFrom, dateUntil), cancellationToken);
    }
    #endregion
}



/// <summary>
/// List item returned by the list and category endpoints.
/// </summary>
public record CockpitInfoDto() 
{ 
    public Guid Id { get; init; } 
    public string Title { get; init; } = default!;
    public string? SubTitle { get; init; }
    /// <summary>
    /// Nullable yet initialised with default!, so it starts as null just like SubTitle.
    /// </summary>
    public string? Description { get; init; } = default!;
    public CockpitTypes CockpitType { get; init; } = default!;
    public bool IsDefault { get; init; } = default!;
    public Guid CategoryId { get; init; }
    /// <summary>
    /// The only member with a setter, so it can be changed after creation while the rest are
    /// init-only.
    /// </summary>
    public bool IsFavourite { get; set; }

}
