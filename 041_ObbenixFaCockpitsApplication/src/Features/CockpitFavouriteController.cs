/*
 * Exposes HTTP endpoints to add, remove and read the favourite mark on one cockpit. Each action
 * turns the route id into a command or query and sends it through Module, and its completion or
 * result becomes the response. All three actions share one route and differ only by HTTP verb.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Base;
using Obbenix.Fa.Cockpits.Application.Features.Commands.CockpitFavourite;

namespace Obbenix.Fa.Cockpits.Application.Features;

/// <summary>
/// Every action requires an authenticated caller, yet no user id is passed to the commands here.
/// </summary>
[Authorize]
public class CockpitFavouriteController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/cockpit/{cockpitId:guid}/favourites")]
    public async Task<ActionResult> Create(Guid cockpitId, CancellationToken token)
    {
        await Module.Send(new AddCockpitToFavouritesCommand(cockpitId), token);

        return Ok();
    }

    [HttpDelete("/api/finance/v1/cockpit/{cockpitId:guid}/favourites")]
    public async Task<ActionResult> DeleteFavoriteFromList(Guid cockpitId, CancellationToken token)
    {
        await Module.Send(new RemoveCockpitFavouriteFromListCommand(cockpitId), token);

        return Ok();
    }

    [HttpGet("/api/finance/v1/cockpit/{cockpitId:guid}/favourites")]
    public async Task<ActionResult<CockpitFavouriteDto>> GetFavourite(Guid cockpitId, CancellationToken token)
    {
        return await Module.Send(new GetCockpitFavourite(cockpitId), token);
    }
}

public record CockpitFavouriteDto(string UserId, Guid CockpitId);
