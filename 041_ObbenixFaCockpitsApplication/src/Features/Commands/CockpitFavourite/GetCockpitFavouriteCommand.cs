/*
 * Returns the current user's favourite entry for one cockpit as a CockpitFavouriteDto. The entry
 * is passed to ThrowIfEntityNull when the user has not favourited that cockpit.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.CockpitFavourite;

public sealed record GetCockpitFavourite(Guid CockpitId) : ICommandRequest<CockpitFavouriteDto>;

public class GetCockpitFavouriteCommandHandler(
    CockpitDbContext context,
    IExecutionContextAccessor currentUserService) : IRequestHandler<GetCockpitFavourite, CockpitFavouriteDto>
{
    public async Task<CockpitFavouriteDto> Handle(GetCockpitFavourite request, CancellationToken cancellationToken)
    {
        var cockpitId = request.CockpitId;
        var userId = currentUserService.UserId;
        // The query filters on both the cockpit and the user, so another user's favourite of the
        // same cockpit is never returned.
        var favouriteCockpit =
            await context.CockpitFavouriteItems.Where(x =>x.CockpitId == cockpitId && x.UserId == userId).FirstOrDefaultAsync();

        //check if null to throw exception
        favouriteCockpit.ThrowIfEntityNull();
      
        // The DTO is built from the stored UserId and the requested cockpit Id, and both equal the
        // values the query filtered on.
        var cockpitDto = new CockpitFavouriteDto(
           favouriteCockpit.UserId, cockpitId );
         
        return cockpitDto;
    }
}
