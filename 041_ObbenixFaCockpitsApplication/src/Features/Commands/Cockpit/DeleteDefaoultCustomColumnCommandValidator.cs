/*
 * Deletes every custom column that belongs to one cockpit. The validator requires a non-empty
 * CockpitId. The handler loads that cockpit's columns and marks them for removal on the shared
 * CockpitDbContext, and it does not call SaveChanges itself.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Commands.CustomColumn;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;
namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;


public class DeleteDefaoultCustomColumnCommandValidator : AbstractValidator<DeleteDefaultCustomColumnCommand>
{ public DeleteDefaoultCustomColumnCommandValidator(IStringLocalizer<DeleteCustomColumnCommandValidator> localizer) =>
        RuleFor(v => v.CockpitId).NotEmpty().WithMessage(x => localizer["Id is required."]); 
}
 public class DeleteDefaoultCustomColumnCommandHandler(CockpitDbContext dbContext) : IRequestHandler<DeleteDefaultCustomColumnCommand>
{  
    
    public async Task Handle(DeleteDefaultCustomColumnCommand request, CancellationToken cancellationToken)
    {
        // Loads all columns with the request's CockpitId; a cockpit with no columns yields an
        // empty list rather than null.
        var customColumns = await dbContext.CustomColumns.Where(x=> x.CockpitId == request.CockpitId).ToListAsync(cancellationToken);
        customColumns.ThrowIfEntityNull();
        // RemoveRange only sets the tracked entities to Deleted, so the rows are deleted when the
        // context's changes are saved.
        dbContext.RemoveRange(customColumns);
    }
} 
