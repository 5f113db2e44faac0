/*
 * Removes a cockpit from the current user's favourites. The validator rejects an empty CockpitId.
 * The handler reads the user Id from the execution context and looks up the favourite item
 * matching both that cockpit and that user. It throws FavoritesContainsCockpitException when no
 * such item exists, and otherwise marks the item for deletion.
 */
using FluentValidation;
using Mapster;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.CockpitFavourite
{
    public sealed record RemoveCockpitFavouriteFromListCommand(Guid CockpitId) : ICommandRequest;     

    public class RemoveCockpitFavouriteFromListCommandValidator : AbstractValidator<RemoveCockpitFavouriteFromListCommand>
    {
        public RemoveCockpitFavouriteFromListCommandValidator(IStringLocalizer<RemoveCockpitFavouriteFromListCommandValidator> localizer)
        {
            RuleFor(v => v.CockpitId)
               .NotEmpty().WithMessage(x => localizer["CockpitId is required."]);
        }
    }
    /// <summary>
    /// MediatR binds this handler by its IRequestHandler type, so its name need not match the
    /// command's.
    /// </summary>
    public class RemoveCockpitFromFavouritesCommandHandler : IRequestHandler<RemoveCockpitFavouriteFromListCommand>
    {
        private readonly CockpitDbContext _context;
        private readonly IExecutionContextAccessor _currentUserService;

        public RemoveCockpitFromFavouritesCommandHandler(CockpitDbContext context, IExecutionContextAccessor currentUserService)
        {
            _context = context;
            _currentUserService = currentUserService;
        }

        public async Task Handle(RemoveCockpitFavouriteFromListCommand request, CancellationToken cancellationToken)
        {
            var userId = _currentUserService.UserId;

            // Filtering on UserId as well limits removal to the caller's own entry;
            // FirstOrDefaultAsync yields null when no row matches.
            var itemToRemove = await _context.CockpitFavouriteItems
                .FirstOrDefaultAsync(x => x.CockpitId == request.CockpitId && x.UserId == userId, cancellationToken);

            Throw.IfNull(itemToRemove, new FavoritesContainsCockpitException($"Favourites don't contain cockpit with an Id:{request.CockpitId}"));
                
            // Remove only marks the entity as Deleted in the change tracker; the delete is written
            // when the context is saved.
            _context.CockpitFavouriteItems.Remove(itemToRemove);
        }
    }
}
