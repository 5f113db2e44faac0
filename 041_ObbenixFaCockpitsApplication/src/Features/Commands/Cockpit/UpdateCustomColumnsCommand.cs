/*
 * Reorders the custom columns of one cockpit. The handler loads every stored column whose
 * CockpitId equals the command's cockpitId, copies DisplayOrder from the DTO with the matching Id,
 * and marks the whole array as modified. Each DTO is validated with the single-column rules, but
 * only DisplayOrder is taken from the request.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;
namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public sealed record UpdateCustomColumnsCommand(Guid cockpitId,List<CustomColumnDto> CustomColumn) : ICommandRequest;

public class UpdateCustomColumnsCommandValidator : AbstractValidator<UpdateCustomColumnsCommand>
{
    public UpdateCustomColumnsCommandValidator(IStringLocalizer<UpdateCustomColumnCommandValidator> localizer)
    {
        RuleForEach(x => x.CustomColumn).SetValidator(new UpdateCustomColumnValidator(localizer));
    }
}

public class UpdateCustomColumnsValidator : AbstractValidator<CustomColumnDto>
{
    public UpdateCustomColumnsValidator(IStringLocalizer<UpdateCustomColumnCommandValidator> localizer)
    { 
        RuleFor(v => v.Name).SetValidator(new LocalizedStringValidator<UpdateCustomColumnCommandValidator>(localizer));
    } 
}

public class UpdateCustomColumnsCommandHandler(CockpitDbContext dbContext) : IRequestHandler<UpdateCustomColumnsCommand>
{
    public async Task Handle(UpdateCustomColumnsCommand request, CancellationToken cancellationToken)
    {
        var customColumns = await dbContext.CustomColumns.Where(x=> x.CockpitId == request.cockpitId).ToArrayAsync(cancellationToken); 
        
        foreach (var column  in customColumns)
        {
            // SingleOrDefault throws if two DTOs share this Id. Stored columns missing from the
            // request keep their DisplayOrder, and DTOs whose Id is not in this cockpit are
            // ignored. Example: stored A and B, and the request holds only B with DisplayOrder 1,
            // so B becomes 1 and A is unchanged.
            var requestCustomColumn = request.CustomColumn.SingleOrDefault(x=>x.Id == column.Id);

            if(requestCustomColumn is not null)
            {
                column.DisplayOrder = requestCustomColumn.DisplayOrder; // reorder the entities
            }
        }

        dbContext.CustomColumns.UpdateRange(customColumns);
    }
}
