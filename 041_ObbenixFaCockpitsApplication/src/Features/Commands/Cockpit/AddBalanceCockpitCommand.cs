/*
 * Defines a command that carries a balance cockpit DTO and returns a Guid, plus its validator. The
 * validator first rejects a null DTO with a localized message, then runs
 * AddBalanceCockpitValidator on it using the same localizer.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit.Abstractions;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public sealed record AddBalanceCockpitCommand(BalanceCockpitDto Cockpit) : ICommandRequest<Guid>;

public class AddBalanceCockpitCommandValidator : AbstractValidator<AddBalanceCockpitCommand>
{
    public AddBalanceCockpitCommandValidator(IStringLocalizer<AddBalanceCockpitCommandValidator> localizer)
    {
        RuleFor(v => v.Cockpit)
            .NotNull()
            .WithMessage(x => localizer["Cockpit data is required."]);

        RuleFor(x => x.Cockpit)
            .SetValidator(new AddBalanceCockpitValidator(localizer));
    }
}
