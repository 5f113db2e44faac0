/*
 * Defines the command that clones a cost center cockpit, identified by a Guid, with a Guid result.
 * Its validator rejects an empty Id with a localized message.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public sealed record CloneCostCenterCockpitCommand(Guid Id) : ICommandRequest<Guid>;

public class CloneCostCenterCockpitCommandValidator : AbstractValidator<CloneCostCenterCockpitCommand>
{
    public CloneCostCenterCockpitCommandValidator(IStringLocalizer<CloneCostCenterCockpitCommandValidator> localizer)
    {
        RuleFor(v => v.Id)
                .NotEmpty()
                    .WithMessage(localizer["Id is required."]);
    }
}
