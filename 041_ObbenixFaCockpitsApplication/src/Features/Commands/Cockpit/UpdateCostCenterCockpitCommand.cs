/*
 * Validates and applies an edit to an existing cost-center cockpit. The command wraps a DTO, and
 * its validator delegates to a DTO validator that requires the identifying fields and checks the
 * localized title. The handler maps the DTO to an entity, loads the stored cockpit with the same
 * Id, and passes the mapped copy to that cockpit's Update method.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;

using FluentValidation;

using Mapster;

using MediatR;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Helpers;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;
namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;



public record UpdateCostCenterCockpitCommand(CostCenterCockpitDto Cockpit) : ICommandRequest;

public class UpdateCostCenterCockpitCommandValidator : AbstractValidator<UpdateCostCenterCockpitCommand>
{
    public UpdateCostCenterCockpitCommandValidator(IStringLocalizer<UpdateCostCenterCockpitCommandValidator> localizer)
    {
        // Nesting the DTO validator reports rule failures under the command's Cockpit property.
        RuleFor(x => x.Cockpit).SetValidator(new UpdateCostCenterCockpitValidator(localizer));
    }
}

public class UpdateCostCenterCockpitValidator : AbstractValidator<CostCenterCockpitDto>
{
    public UpdateCostCenterCockpitValidator(IStringLocalizer<UpdateCostCenterCockpitCommandValidator> localizer)
    {
        RuleFor(v => v.Id)
            .NotNull()
            .WithMessage(x => localizer["Id is required."]);

        RuleFor(v => v.CategoryId)
            .NotNull()
            .WithMessage(x => localizer["CategoryId is required."]);

        RuleFor(v => v.TenantId)
            .NotNull()
            .WithMessage(x => localizer["TenantId is required."]);

        RuleFor(v => v.CoaId)
            .NotNull()
            .WithMessage(x => localizer["CoaId is required."]);

        // Title has no NotNull rule of its own; all of its checks come from the shared
        // localized-string validator.
        RuleFor(v => v.Title)
                       .SetValidator(new LocalizedStringValidator<UpdateCostCenterCockpitCommandValidator>(localizer));


    }
}


public class UpdateCostCenterCockpitCommandHandler : IRequestHandler<UpdateCostCenterCockpitCommand>
{
    private CockpitDbContext _dbContext;

    public UpdateCostCenterCockpitCommandHandler(CockpitDbContext dbContext)
    {
        _dbContext = dbContext;
    }
    public async Task Handle(UpdateCostCenterCockpitCommand request, CancellationToken cancellationToken)
    {
        var cockpitRequest = request.Cockpit;
        // The Mapster copy is not added to the context; it only carries the new values and the Id
        // used for the lookup.
        var cockpit = cockpitRequest.Adapt<CostCenterCockpit>();
        // Starting from an always-true predicate and ANDing the Id match leaves a filter
        // equivalent to the Id test alone.
        Expression<Func<CostCenterCockpit, bool>> expression = PredicateBuilder.True<CostCenterCockpit>()
                .And(x => x.Id == cockpit.Id);
        var existingCockpit = await _dbContext.CostCenterCockpits.FirstOrDefaultAsync(expression);
        // FirstOrDefaultAsync yields null when no cockpit has that Id, so the result goes through
        // Throw.IfEntityNull before Update is called on it.
        Throw.IfEntityNull(existingCockpit);

        // The new values are applied to the tracked entity, so they are written whenever the
        // context is saved.
        existingCockpit.Update(cockpit);
    }
}
