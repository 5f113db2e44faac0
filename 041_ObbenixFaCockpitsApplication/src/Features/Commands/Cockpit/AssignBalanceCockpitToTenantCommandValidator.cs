/*
 * Checks a balance-cockpit assignment command before it is handled: the cockpit id must be
 * non-empty, and the tenant list must be present, non-empty and free of empty GUIDs, each failure
 * giving a localized message.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public class AssignBalanceCockpitToTenantCommandValidator : AbstractValidator<AssignBalanceCockpitToTenantCommand>
{
    public AssignBalanceCockpitToTenantCommandValidator(IStringLocalizer<AssignBalanceCockpitToTenantCommandValidator> localizer)
    {
        // Rule for CockpitId
        RuleFor(x => x.CockpitId)
            .NotEmpty().WithMessage(x => localizer["CockpitId is required."]);

        // Rule for TenantIds
        RuleFor(command => command.TenantIds)
            .NotNull().WithMessage(x => localizer["TenantIds is required."])
            .NotEmpty().WithMessage(x => localizer["TenantIds is required."])
            .Must(tenantIds => tenantIds == null || tenantIds.All(id => id != Guid.Empty)).WithMessage(x => localizer["All tenantIds must be valid GUID's."]);
    }
}
