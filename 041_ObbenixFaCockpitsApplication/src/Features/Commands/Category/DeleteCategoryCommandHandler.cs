/*
 * Deletes a tenant's category after moving its cockpits to that tenant's default category. The
 * default is looked up first so that deleting it can be refused and its id is known for the
 * reassignment.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Category
{
    public class DeleteCategoryCommandHandler : IRequestHandler<DeleteCategoryCommand>
    {
        private CockpitDbContext _dbContext;
        private readonly IExecutionContextAccessor _executionContextAccessor;
        public DeleteCategoryCommandHandler(CockpitDbContext dbContext, IExecutionContextAccessor executionContextAccessor)
        {
            _dbContext = dbContext;
            _executionContextAccessor = executionContextAccessor;
        }

        public async Task Handle(DeleteCategoryCommand request, CancellationToken cancellationToken)
        {
            var defaultCategory = await _dbContext.Categories.FirstOrDefaultAsync(x => x.IsDefault && x.TenantId == _executionContextAccessor.TenantId, cancellationToken);
            Throw.IfEntityNull(defaultCategory);
            // The default category is where reassigned cockpits go, so it cannot be deleted
            // itself.
            if (request.Id == defaultCategory.Id)
            {
                Throw.Exception(new Exception("Not allowed to delete default Category"));
            }

            // Move all cockpits of that category to default category
            await _dbContext.Cockpits.Where(x => x.CategoryId == request.Id && _dbContext.Categories.Any(c => c.Id == request.Id && c.TenantId == _executionContextAccessor.TenantId)).ExecuteUpdateAsync(s => s.SetProperty(e => e.CategoryId, e => defaultCategory.Id), cancellationToken);

            // The update above writes straight to the database and skips the change tracker. This
            // lookup also filters by tenant, so an id from another tenant moves no cockpits and
            // ends here as a null entity.
            var category = await _dbContext.Categories.SingleOrDefaultAsync(x => x.Id == request.Id && x.TenantId == _executionContextAccessor.TenantId, cancellationToken);
            Throw.IfEntityNull(category);
            // Remove only marks the row deleted; it is written when the context's changes are
            // saved.
            _dbContext.Remove(category);
        }
    }
}
