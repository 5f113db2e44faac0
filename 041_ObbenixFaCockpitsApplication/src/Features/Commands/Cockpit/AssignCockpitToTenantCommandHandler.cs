/*
 * Copies one balance cockpit from the shared database into each requested tenant's database. For
 * each tenant it reads the master chart of accounts and its account trees, picks the account ids
 * that match the requested codes, and clones the cockpit with fresh column ids and rewritten
 * formulas. It then reuses or creates a category with the same name and adds a numeric suffix to
 * the title until it is unique. Tenants are handled in order, and each one is saved before the
 * next starts.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public class AssignCockpitToTenantCommandHandler : IRequestHandler<AssignBalanceCockpitToTenantCommand>
{
    private CockpitDbContext _dbContext;
    /// <summary>
    /// Gives a separate context for each tenant; the source cockpit is only read from _dbContext,
    /// and all writes go through these contexts.
    /// </summary>
    private ICockpitDbContextFactory _dbContextFactory;
    private ICoaService _coaService;

    public AssignCockpitToTenantCommandHandler(CockpitDbContext dbContext, ICockpitDbContextFactory dbContextFactory, ICoaService coaService)
    {
        _dbContext = dbContext;
        _dbContextFactory = dbContextFactory;
        _coaService = coaService;
    }

    public async Task Handle(AssignBalanceCockpitToTenantCommand request, CancellationToken cancellationToken)
    {
        var PostfixCounter = 0;
        // Fetch the cockpit
        var cockpit = await _dbContext.BalanceCockpits
            .Include(x => x.Category)
            .Include(x => x.CustomColumns)
            .SingleOrDefaultAsync(x => x.Id == request.CockpitId, cancellationToken);

        var balanceCockpit = cockpit;

        Throw.IfEntityNull(balanceCockpit);

        IList<int> accountIds = new List<int>();

        foreach (var tenantId in request.TenantIds)
        {
            var tenantDbContext = _dbContextFactory.GetDbContext(tenantId);

            
            var chartOfAccounts = await _coaService.GetCoas(tenantId, cancellationToken);
            // First throws if no chart of accounts is flagged as master, which ends the command
            // for this tenant and any remaining ones.
            var coaMasterId = chartOfAccounts.Coas.Where(x => x.IsMaster == true).First().Id;

            var accountAreaIds = chartOfAccounts.AccountAreas.Select(s => s.Id).ToList();

            // Only the top-level items of each tree are flattened here; children stay nested and
            // are reached by the traversal in GetTreesForAssignTenant.
            var coaTreeItems = (await _coaService.GetCoaTrees(tenantId, coaMasterId, accountAreaIds, cancellationToken))
                .SelectMany(x => x.CoaTreeItems).ToList();

            // With codes ["1000"] and one matching child item, only that child's id is kept; if
            // codes are given but none match, every top-level item's id is used instead, and if
            // codes is empty the list stays empty.
            accountIds = GetTreesForAssignTenant(coaTreeItems, request.codes);
            if (request.codes.Any() && !accountIds.Any())
            {
                accountIds = coaTreeItems.Select(s => s.Id).ToList();
            }

            var categories = await tenantDbContext.Categories.ToListAsync(cancellationToken);

            // Mapping of Old ColumnId to New ColumnId
            var columnIdMap = balanceCockpit.CustomColumns.ToDictionary(
                c => c.ColumnId,
                c => Guid.NewGuid()
            );

            // Clone the cockpit
            var clonedCockpit = balanceCockpit.Clone();
            clonedCockpit.TenantId = tenantId;
            clonedCockpit.ChartOfAccountId = coaMasterId;
            clonedCockpit.AccountsIds = accountIds;

            // Clone custom columns with updated Formula
            clonedCockpit.CustomColumns = balanceCockpit.CustomColumns.Select(c => new Domain.Entities.CustomColumn
            {
                Id = Guid.NewGuid(),
                Name = c.Name,
                CockpitId = clonedCockpit.Id,
                BudgetId = c.BudgetId,
                ColumnType = c.ColumnType,
                IsDefault = c.IsDefault,
                FiscalYear = c.FiscalYear,
                DisplayOrder = c.DisplayOrder,
                FromDate = c.FromDate,
                ToDate = c.ToDate,
                Formula = c.Formula,
                IsSelected = c.IsSelected,
                ColumnId = columnIdMap[c.ColumnId]
            }).ToList();

            // Update Formula references in the cloned columns
            foreach (var column in clonedCockpit.CustomColumns)
            {
                if (!string.IsNullOrEmpty(column.Formula))
                {
                    // Each old ColumnId text is replaced by its new one, so a formula that cites
                    // another column follows that column into the clone.
                    foreach (var mapping in columnIdMap)
                    {
                        column.Formula = column.Formula.Replace(mapping.Key.ToString(), mapping.Value.ToString());
                    }
                }
            }


            // Categories are matched by tenant and by the exact name of the source cockpit's
            // category.
            var existingCategory = categories.FirstOrDefault(w => w.TenantId == tenantId && w.Name == balanceCockpit.Category.Name);
            if (existingCategory == null)
            {
                // The new category is saved in its own call, before the cockpit is added.
                var newCategory = Domain.Entities.Category.Create(Guid.NewGuid(), (balanceCockpit.Category.Name), false, tenantId);
                await tenantDbContext.Categories.AddAsync(newCategory, cancellationToken);
                await tenantDbContext.SaveChangesAsync(cancellationToken);
                clonedCockpit.CategoryId = newCategory.Id;

            }
            else
            {
                clonedCockpit.CategoryId = existingCategory.Id;
            }


            // An empty title falls back to "Balance" in all four languages.
            if (clonedCockpit.Title == LocalizedString.Empty)
            {
                clonedCockpit.Title = new Utilities.Localization.LocalizedString("Balance", "Balance", "Balance", "Balance");
            }
            // Loads all of the tenant's cockpits, then keeps the titles whose four language values
            // each start with the source cockpit's values.
            var titles = (await tenantDbContext.BalanceCockpits.Where(x => x.TenantId == tenantId).ToListAsync(cancellationToken))
                .Where(x => x.TenantId == tenantId).Select(x => x.Title)
                .Where(x => x.EnValue.StartsWith(balanceCockpit.Title.EnValue)
                && x.DeValue.StartsWith(balanceCockpit.Title.DeValue)
                && x.FrValue.StartsWith(balanceCockpit.Title.FrValue)
                && x.ItValue.StartsWith(balanceCockpit.Title.ItValue)).ToList();

            PostfixCounter = 0;
            // Each pass appends the counter to all four values, and the suffixes build up:
            // "Balance" becomes "Balance1", then "Balance12" if that is still taken.
            while (titles.Contains(clonedCockpit.Title))
            {
                PostfixCounter++;
                clonedCockpit.Title.DeValue = clonedCockpit.Title.DeValue + PostfixCounter.ToString();
                clonedCockpit.Title.EnValue = clonedCockpit.Title.EnValue + PostfixCounter.ToString();
                clonedCockpit.Title.ItValue = clonedCockpit.Title.ItValue + PostfixCounter.ToString();
                clonedCockpit.Title.FrValue = clonedCockpit.Title.FrValue + PostfixCounter.ToString();
            }
            await tenantDbContext.Cockpits.AddAsync(clonedCockpit, cancellationToken);

            await tenantDbContext.SaveChangesAsync(cancellationToken);
        }

    }

    /// <summary>
    /// Walks the trees depth first and collects the id of each item, at any level, whose code is in
    /// codes; a matched parent does not pull in its children, and ids come out in visiting order.
    /// </summary>
    private static IList<int> GetTreesForAssignTenant(List<CoaTreeItem> coaTreeItems, List<string> codes)
    {
        var matchedIds = new List<int>();

        // Recursive function to check codes and their children
        void Traverse(IEnumerable<CoaTreeItem> items)
        {
            foreach (var cti in items)
            {
                // Check if the code is in the provided codes
                if (codes.Contains(cti.Code))
                {
                    matchedIds.Add(cti.Id);
                }

                // If the item has children, traverse them too
                if (cti.Children != null && cti.Children.Any())
                {
                    Traverse(cti.Children);
                }
            }
        }

        Traverse(coaTreeItems);
        return matchedIds;
    }

}
