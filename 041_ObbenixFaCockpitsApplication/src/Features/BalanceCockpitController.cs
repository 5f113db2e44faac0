/*
 * Exposes HTTP endpoints under /api/finance/v1/cockpit/balance for reading, creating, updating and
 * cloning balance cockpits, and for reading a chart-of-accounts balance view, with [Authorize] on
 * the class covering every action. Each action wraps its route, query or body input in a query or
 * command object and awaits Module.Send, and the controller keeps no state. GetCoaBalance chains
 * two sends: it loads the cockpit first, then passes the whole loaded DTO, not just its id, into
 * the chart query.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Cockpits.Application.Features.Base;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;

namespace Obbenix.Fa.Cockpits.Application.Features;

[Authorize]
public class BalanceCockpitController: ApiControllerBase
{
    [HttpGet]
    [Route("/api/finance/v1/cockpit/balance/{cockpitId:guid}")]
    public async Task<ActionResult<BalanceCockpitDto>> Get([FromRoute] Guid cockpitId, CancellationToken cancellationToken)
    {
        // The {cockpitId:guid} constraint keeps non-GUID segments from matching this route, and
        // the awaited DTO converts implicitly to ActionResult.
        return await Module.Send<BalanceCockpitDto>(new GetBalanceCockpitQuery(cockpitId), cancellationToken);
    }

    [HttpPost]
    [Route("/api/finance/v1/cockpit/balance")]
    public async Task Create(BalanceCockpitDto cockpit, CancellationToken cancellationToken)
    {
        await Module.Send(new AddBalanceCockpitCommand(cockpit), cancellationToken);
    }

    [HttpPut]
    [Route("/api/finance/v1/cockpit/balance")]
    public async Task Update(BalanceCockpitDto cockpit, CancellationToken cancellationToken)
    {
        await Module.Send(new UpdateBalanceCockpitCommand(cockpit), cancellationToken);
    }

    [HttpPost]
    [Route("/api/finance/v1/cockpit/balance/clone")]
    public async Task Clone([FromQuery] Guid cockpitId, CancellationToken cancellationToken)
    {
        // Unlike Get, the id comes from the query string, e.g. POST
        // .../balance/clone?cockpitId=<guid>.
        await Module.Send(new CloneBalanceCockpitCommand(cockpitId), cancellationToken);
    }

    [HttpGet]
    [Route("/api/finance/v1/cockpit/balance/{cockpitId:guid}/coa/fiscal-years/{fiscalYear}")]
    public async Task<ActionResult<CoaResponse>> GetCoaBalance(
        [FromRoute] Guid cockpitId,
        [FromRoute] int fiscalYear,
        [FromQuery]IList<int> accountAreas, CancellationToken cancellationToken)
    {
        var cockpitDto = await Module.Send<BalanceCockpitDto>(new GetBalanceCockpitQuery(cockpitId), cancellationToken);
        // A null result from the first send, or a cockpit with no chart of accounts, returns four
        // empty collections without running the chart query.
        if (cockpitDto?.ChartOfAccountId is null)
        {
            return new CoaResponse(
                [],
                [],
                [],
                []);
        }

        // The fiscal year from the route and any accountAreas query values go along unchanged, and
        // an empty list is passed as is.
        return await Module.Send<CoaResponse>(
            new GetCoaCockpitQuery(cockpitDto, fiscalYear, accountAreas),
            cancellationToken);
    }
}
