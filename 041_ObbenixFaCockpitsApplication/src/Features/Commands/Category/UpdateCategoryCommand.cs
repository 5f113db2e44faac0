/*
 * Renames a category. The command carries the category id and a localized name. The validator
 * requires a non-empty id and checks the name with the shared localized-string validator. The
 * handler then writes the converted name onto the current tenant's category.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using FluentValidation;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Category;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Category
{

    public sealed record UpdateCategoryCommand(Guid CategoryId, LocalizedStringDto Name) : ICommandRequest<Unit>;

    public class UpdateCategoryCommandValidator : AbstractValidator<UpdateCategoryCommand>
    {
        public UpdateCategoryCommandValidator(IStringLocalizer<UpdateCategoryCommandValidator> localizer)
        {
            // NotEmpty on a Guid rejects Guid.Empty, so an unset id fails here before any lookup.
            RuleFor(v => v.CategoryId).NotEmpty().WithMessage(x => localizer["CategoryId is required."]);
            RuleFor(v => v.Name).SetValidator(new LocalizedStringValidator<UpdateCategoryCommandValidator>(localizer));

        }
    }

    /// <summary>
    /// Replaces the category's localized name; a missing id, or one of another tenant, ends in the
    /// null-entity exception, not a new row.
    /// </summary>
    public class UpdateCategoryCommandHandler : IRequestHandler<UpdateCategoryCommand, Unit>
    {
        private CockpitDbContext _dbContext;
        private readonly IExecutionContextAccessor _executionContextAccessor;

        public UpdateCategoryCommandHandler(CockpitDbContext dbContext, IExecutionContextAccessor executionContextAccessor)
        {
            _dbContext = dbContext;
            _executionContextAccessor = executionContextAccessor;
        }

        public async Task<Unit> Handle(UpdateCategoryCommand request, CancellationToken cancellationToken)
        {
            // The DTO is converted to the domain value before the lookup, which is filtered by the
            // current tenant.
            var name = LocalizedString.Of(request.Name);
            var category = await _dbContext.Categories.FirstOrDefaultAsync(x => x.Id == request.CategoryId && x.TenantId == _executionContextAccessor.TenantId, cancellationToken);
            Throw.IfEntityNull(category);

            category.Name = name;
            // Update marks the whole entity modified, so every mapped column is written on save,
            // not only the name; nothing is persisted until the context's changes are saved.
            _dbContext.Categories.Update(category);

            return Unit.Value;
        }
    }
}
