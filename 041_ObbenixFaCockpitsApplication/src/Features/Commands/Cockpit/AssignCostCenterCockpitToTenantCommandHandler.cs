/*
 * Copies one cost center cockpit into each requested tenant, re-mapping its cost centers, accounts
 * and category onto that tenant's own records. The source cockpit is read once through the
 * injected context. For each tenant, a context from the factory supplies categories and existing
 * cockpits, and the cost center and chart-of-account services supply trees. Each tenant's copy is
 * saved before the next tenant is processed, so a failure leaves earlier tenants' copies stored.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public class AssignCostCenterCockpitToTenantCommandHandler : IRequestHandler<AssignCostCenterCockpitToTenantCommand>
{
    private CockpitDbContext _dbContext;
    private readonly ICockpitDbContextFactory _dbContextFactory;
    private readonly ICoaService _coaService;
    private readonly ICostCenterService _costCenterService;

    public AssignCostCenterCockpitToTenantCommandHandler(CockpitDbContext dbContext, ICockpitDbContextFactory dbContextFactory, ICoaService coaService, ICostCenterService costCenterService)
    {
        _dbContext = dbContext;
        _dbContextFactory = dbContextFactory;
        _coaService = coaService;
        _costCenterService = costCenterService;
    }

    public async Task Handle(AssignCostCenterCockpitToTenantCommand request, CancellationToken cancellationToken)
    {
        var costCenterCockpit = await _dbContext.CostCenterCockpits.Include(x => x.Category).SingleOrDefaultAsync(x => x.Id == request.CockpitId);
        Throw.IfEntityNull(costCenterCockpit);
        IList<int> accountIds = new List<int>();
        int nr = 0;

        foreach (var destinationTenantId in request.TenantIds)
        {
            var tenantDbContext = _dbContextFactory.GetDbContext(destinationTenantId);

            List<Domain.Entities.Category> categories = await tenantDbContext
                .Categories
                .ToListAsync(cancellationToken);

            CostCenterCockpit clonedCockpit = costCenterCockpit.Clone();
            clonedCockpit.TenantId = destinationTenantId;

            var costCenterInfo = await _costCenterService.GetTree(destinationTenantId, cancellationToken);
            List<CostCenter> costCenterTree = costCenterInfo.CostCenters;
            var sourceCostCenterInfo = await _costCenterService.GetTree(costCenterCockpit.TenantId, cancellationToken);

            // Cost centers are matched by code across tenants. Requested codes are looked up
            // directly in the destination tree. Otherwise the source cockpit's ids become codes
            // through the source tree and then destination ids: source id 5 with code 100 becomes
            // the id that code 100 has in the destination, and codes missing there are dropped.
            if (request.CostCenterCodes.Any())
            {
                var costcenteridlist = costCenterTree
                                .SelectMany(x => GetAllCostCenters(x))
                                .Where(x => request.CostCenterCodes.Contains(x.Code))
                                .Select(x => x.Id)
                                .ToList();

                clonedCockpit.CostCenterIds = costcenteridlist.Any() ? costcenteridlist : [];
            }
            else
            {
                var oldCodes = sourceCostCenterInfo
                .CostCenters.SelectMany(x => GetAllCostCenters(x))
                .Where(x => costCenterCockpit.CostCenterIds.Contains(x.Id))
                .Select(x => x.Code)
                .ToList();

                List<int> newCostCenterIds = costCenterTree
                                .SelectMany(x => GetAllCostCenters(x))
                                .Where(x => oldCodes.Contains(x.Code))
                                .Select(x => x.Id)
                                .ToList();

                clonedCockpit.CostCenterIds = newCostCenterIds;
            }

            var coaInfo=await _coaService.GetCoas(destinationTenantId, cancellationToken);
            // The destination tenant's master chart is used, and First requires the tenant to have
            // a chart marked IsMaster.
            var coaIdFromCostCenterCockpit = coaInfo.Coas.Where(x => x.IsMaster).First().Id;
            var accountAreaIds = coaInfo.AccountAreas.Select(s => s.Id).ToList();
            // Trees are requested for every account area of that chart, and their CoaTreeItems are
            // flattened one level, so the children of those items stay nested.
            var accountTreeItems = (await _coaService.GetCoaTrees(destinationTenantId, coaIdFromCostCenterCockpit, accountAreaIds, cancellationToken)).SelectMany(x => x.CoaTreeItems).ToList();
            
            // When account codes are given, the whole nested tree is searched. If no code matches,
            // the cockpit falls back to every item of the one-level list, the same result as when
            // no codes are given.
            if (request.AccountCodes.Any())
            {
                accountIds = GetTreesForAssignTenant(accountTreeItems, request.AccountCodes);

                if(!accountIds.Any())
                    accountIds = accountTreeItems.Select(s=>s.Id).ToList();
            }
            else
            {
                accountIds = accountTreeItems.Select(s => s.Id).ToList();
            }

            // The category is matched by name within the destination tenant. A missing one is
            // created and saved first, so the cockpit can point at its id.
            var category = categories.FirstOrDefault(w => w.TenantId == destinationTenantId && w.Name == costCenterCockpit.Category.Name);

            if (category == null)
            {
                var categoryToSave = Domain.Entities.Category.Create(Guid.NewGuid(), costCenterCockpit.Category.Name, false, destinationTenantId);
                await tenantDbContext.Categories.AddAsync(categoryToSave, cancellationToken);
                await tenantDbContext.SaveChangesAsync(cancellationToken);
                clonedCockpit.CategoryId = categoryToSave.Id;
            }
            else
            {
                clonedCockpit.CategoryId = category.Id;
            }

            clonedCockpit.ChartOfAccountId = coaIdFromCostCenterCockpit;
            clonedCockpit.AccountIds = accountIds;

            // An empty title gets the same English text in all four languages.
            if (clonedCockpit.Title == LocalizedString.Empty)
            {
                clonedCockpit.Title = new LocalizedString("Income statement", "Income statement", "Income statement", "Income statement");
            }

            // Collects the titles of the tenant's cockpits whose four language values each start
            // with the source cockpit's title; these are the candidates for a clash.
            var costCenterCockpits = (await tenantDbContext.CostCenterCockpits.Where(x => x.TenantId == destinationTenantId).ToListAsync(cancellationToken)).Where(x => x.TenantId == destinationTenantId).Select(x => x.Title).Where(x => x.EnValue.StartsWith(costCenterCockpit.Title.EnValue) && x.DeValue.StartsWith(costCenterCockpit.Title.DeValue) && x.FrValue.StartsWith(costCenterCockpit.Title.FrValue) && x.ItValue.StartsWith(costCenterCockpit.Title.ItValue)).ToList();

            // nr restarts for each tenant. Digits are appended cumulatively until the title no
            // longer matches a candidate: with X and X1 taken, X becomes X1, then X12, which is
            // kept.
            nr = 0;
            while (costCenterCockpits.Contains(clonedCockpit.Title))
            {
                nr++;
                clonedCockpit.Title.DeValue += nr.ToString();
                clonedCockpit.Title.EnValue += nr.ToString();
                clonedCockpit.Title.ItValue += nr.ToString();
                clonedCockpit.Title.FrValue += nr.ToString();
            }

            
            await tenantDbContext.Cockpits.AddAsync(clonedCockpit, cancellationToken);
            await tenantDbContext.SaveChangesAsync(cancellationToken);
        }
    }

    /// <summary>
    /// Yields the root, then all descendants depth-first, treating a null CostCenters list as a
    /// leaf, so the SelectMany calls above search whole trees.
    /// </summary>
    private IEnumerable<CostCenter> GetAllCostCenters(CostCenter root)
    {
        yield return root;

        if (root.CostCenters != null)
        {
            foreach (var child in root.CostCenters.SelectMany(GetAllCostCenters))
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// Walks the items and their Children depth-first and collects the Id of each item whose Code
    /// is in codes, using exact, case-sensitive matching. It returns an empty list when nothing
    /// matches.
    /// </summary>
    private static IList<int> GetTreesForAssignTenant(List<CoaTreeItem> coaTreeItems, List<string> codes)
    {
        List<int> matchedIds = new List<int>();

        void Traverse(IEnumerable<CoaTreeItem> items)
        {
            foreach (var item in items)
            {
                if (codes.Contains(item.Code))
                {
                    matchedIds.Add(item.Id);
                }

                if (item.Children != null && item.Children.Any())
                {
                    Traverse(item.Children);
                }
            }
        }

        Traverse(coaTreeItems);
        return matchedIds;
    }
}
