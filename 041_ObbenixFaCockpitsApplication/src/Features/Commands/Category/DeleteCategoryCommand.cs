/*
 * Declares the delete-category command, which carries only the category Id, and a validator that
 * rejects a missing Id with a localized message.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Category
{
    public sealed record DeleteCategoryCommand(Guid Id) : ICommandRequest;

    public class DeleteCategoryCommandValidator : AbstractValidator<DeleteCategoryCommand>
    {
        public DeleteCategoryCommandValidator(IStringLocalizer<DeleteCategoryCommandValidator> localizer)
        {
            // NotEmpty on a Guid fails for the default Guid value, so an unset Id is rejected.
            RuleFor(v => v.Id)
               .NotEmpty().WithMessage(x => localizer["Id is required."]);
        }
    }
}
