/*
 * Creates a tenant-scoped category from a command. The validator requires a non-empty CategoryId
 * and checks Name with the shared localized-string validator. The handler then takes the tenant
 * from the execution context, wraps Name as a LocalizedString, builds the entity with
 * Category.Create and adds it to the Categories set, returning its Id.
 */
using FluentValidation;
using Mapster;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Category
{
    /// <summary>
    /// The category Id is supplied by the caller rather than generated, and the handler returns
    /// that same Id.
    /// </summary>
    public sealed record AddCategoryCommand(Guid CategoryId, LocalizedStringDto Name, bool isDefault) : ICommandRequest<Guid>;

    public class AddCategoryCommandValidator : AbstractValidator<AddCategoryCommand>
    {
        public AddCategoryCommandValidator(IStringLocalizer<AddCategoryCommandValidator> localizer)
        {
            RuleFor(v => v.CategoryId)
               .NotEmpty().WithMessage(x => localizer["CategoryId is required."]);

            RuleFor(v => v.Name)
              .SetValidator(new LocalizedStringValidator<AddCategoryCommandValidator>(localizer));
        }
    }

    public class AddCategoryCommandHandler : IRequestHandler<AddCategoryCommand, Guid>
    {
        private readonly CockpitDbContext _context;
        private readonly IExecutionContextAccessor _executionContextAccessor;
        public AddCategoryCommandHandler(CockpitDbContext context,IExecutionContextAccessor executionContextAccessor)
        {
            _context = context;
            _executionContextAccessor= executionContextAccessor;
        }

        public async Task<Guid> Handle(AddCategoryCommand request, CancellationToken cancellationToken)
        {
            // The tenant comes from the execution context, not the request, so callers cannot pick
            // it.
            var tenantId = _executionContextAccessor.TenantId;
            var localizedCategoryName = LocalizedString.Of(request.Name);
            var category = Domain.Entities.Category.Create(request.CategoryId, localizedCategoryName, request.isDefault, tenantId);
            Throw.IfEntityNull(category);
            // AddAsync only tracks the entity as Added; no SaveChanges call is made here, so the
            // row is written when the context is saved.
            var entry = await _context.Categories.AddAsync(category, cancellationToken);
            return entry.Entity.Id;
        }
    }
}
