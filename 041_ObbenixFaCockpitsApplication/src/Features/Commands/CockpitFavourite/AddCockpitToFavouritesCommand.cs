/*
 * Adds a cockpit to the current user's favourites. The validator requires a non-empty CockpitId.
 * The handler takes the user Id from the execution context and builds the favourite item. If the
 * same user and cockpit pair already exists, it rejects the request with
 * FavoritesContainsCockpitException; otherwise it adds the item to the context for a later save.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.CockpitFavourite;

public sealed record AddCockpitToFavouritesCommand(Guid CockpitId)
    : ICommandRequest;

public class AddCockpitToFavouritesCommandValidator : AbstractValidator<AddCockpitToFavouritesCommand>
{
    public AddCockpitToFavouritesCommandValidator(IStringLocalizer<AddCockpitToFavouritesCommandValidator> localizer)
    {
        RuleFor(v => v.CockpitId)
            .NotEmpty().WithMessage(x=> localizer["CockpitId is required."]);
    }
}
public class AddCockpitToFavoritesCommandHandler(
    CockpitDbContext context,
    IExecutionContextAccessor currentUserService) : IRequestHandler<AddCockpitToFavouritesCommand>
{
    public async Task Handle(AddCockpitToFavouritesCommand request, CancellationToken cancellationToken)
    {
        var userId = currentUserService.UserId;

        // The item is built before the duplicate check, but it is only added to the context after
        // the check passes, so a rejected request adds nothing to the context.
        var favoriteItemToCreate = UserCockpitFavouriteItem.Create(userId, request.CockpitId);

        // Check if user already favorited the cockpit
        (
            await context.CockpitFavouriteItems.FirstOrDefaultAsync(x =>
                x.CockpitId == request.CockpitId && x.UserId == userId, cancellationToken))
        .ThrowIfNotNullOrDefault(new FavoritesContainsCockpitException(
            $"Favourites already contains a cockpit with Id:{request.CockpitId}"));

        // Add only tracks the new item; the row is inserted when the context's changes are saved.
        context.CockpitFavouriteItems.Add(favoriteItemToCreate);
    }
}
