using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

/// <summary>
/// Rejects commands with no cockpit id, a null or empty tenant list, or any empty tenant id;
/// messages are localized.
/// </summary>
public class AssignCostCenterCockpitToTenantCommandValidator : AbstractValidator<AssignCostCenterCockpitToTenantCommand>
{
    public AssignCostCenterCockpitToTenantCommandValidator(IStringLocalizer<AssignCostCenterCockpitToTenantCommandValidator> localizer)
    {
        RuleFor(x => x.CockpitId)
                .NotEmpty()
                    .WithMessage(localizer["CockpitId is required."]);

        // NotNull reports the required message for a null list, and the All check passes a
        // null list through so only that message is given.
        RuleFor(command => command.TenantIds)
                .NotNull().WithMessage(localizer["TenantIds is required."])
                .NotEmpty().WithMessage(localizer["TenantIds is required."])
            .Must(tenantIds => tenantIds == null || tenantIds.All(id => id != Guid.Empty))
                .WithMessage(localizer["All tenantIds must be valid GUID's."]);
    }
}
