/*
 * Declares the add-cost-center-cockpit command and validates its nested DTO. This follows the same
 * shape as the balance cockpit command. Id, CategoryId and TenantId must be present, and Title
 * goes through the shared localized-string validator.
 */
using System.Linq.Expressions;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit
{
    public sealed record AddCostCenterCockpitCommand(CostCenterCockpitDto Cockpit) : ICommandRequest<Guid>, IBaseCommandRequest;

    public class AddCostCenterCockpitCommandValidator : AbstractValidator<AddCostCenterCockpitCommand>
    {
        public AddCostCenterCockpitCommandValidator(IStringLocalizer<AddCostCenterCockpitCommandValidator> localizer)
        {
            RuleFor(x => x.Cockpit)
                .SetValidator(new AddCostCenterCockpitValidator(localizer));
        }
    }
    
    /// <summary>
    /// The localizer type comes from the command validator, so messages resolve from that
    /// validator's resource. NotNull rejects only missing values, not an empty Guid.
    /// </summary>
    public class AddCostCenterCockpitValidator : AbstractValidator<CostCenterCockpitDto>
    {
        public AddCostCenterCockpitValidator(IStringLocalizer<AddCostCenterCockpitCommandValidator> localizer)
        {
            RuleFor(v => v.Id)
                .NotNull().WithMessage(x => localizer["Id is required."]);

            RuleFor(v => v.CategoryId)
                .NotNull().WithMessage(x => localizer["CategoryId is required."]);

            RuleFor(v => v.TenantId)
                .NotNull().WithMessage(x => localizer["TenantId is required."]);

            RuleFor(v => v.Title).SetValidator(new LocalizedStringValidator<AddCostCenterCockpitCommandValidator>(localizer));
        }
    }
}
