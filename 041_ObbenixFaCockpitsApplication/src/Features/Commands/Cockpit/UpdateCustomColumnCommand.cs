/*
 * Updates one custom column from a CustomColumnDto. The command validator hands the DTO checks to
 * UpdateCustomColumnValidator. The handler looks up the stored column by Id, maps the DTO onto a
 * new entity with Mapster and passes it to the tracked entity's Update method. Nothing is saved
 * here, so the change is written when the context is saved.
 */
using FluentValidation;
using Mapster;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;
namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;
public sealed record UpdateCustomColumnCommand(CustomColumnDto CustomColumn) : ICommandRequest;
 

public class UpdateCustomColumnCommandValidator : AbstractValidator<UpdateCustomColumnCommand>
{
    public UpdateCustomColumnCommandValidator(IStringLocalizer<UpdateCustomColumnCommandValidator> localizer)
    {
        RuleFor(x => x.CustomColumn).SetValidator(new UpdateCustomColumnValidator(localizer));
    }
}

/// <summary>
/// This is kept separate from the command validator so that UpdateCustomColumnsCommandValidator can
/// apply the same DTO rules to each item.
/// </summary>
public class UpdateCustomColumnValidator : AbstractValidator<CustomColumnDto>
{
    public UpdateCustomColumnValidator(IStringLocalizer<UpdateCustomColumnCommandValidator> localizer)
    {
        RuleFor(v => v.Id).NotNull().WithMessage(x => localizer["Id is required."]); 
        RuleFor(v => v.CockpitId).NotNull().WithMessage(x => localizer["CockpitId is required."]); 
        RuleFor(v => v.Name).SetValidator(new LocalizedStringValidator<UpdateCustomColumnCommandValidator>(localizer));
    } 
}

public class UpdateCustomColumnCommandHandler(CockpitDbContext dbContext) : IRequestHandler<UpdateCustomColumnCommand>
{

    public async Task Handle(UpdateCustomColumnCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no column has the Id, and it throws if more than
        // one row matches.
        var entity = await dbContext.CustomColumns.SingleOrDefaultAsync(x=>x.Id == request.CustomColumn.Id, cancellationToken);
        entity.ThrowIfEntityNull();

        var requestCustomColumn = request.CustomColumn.Adapt<Domain.Entities.CustomColumn>();

        entity.Update(requestCustomColumn);
    }
}
