/*
 * Seeds a tenant's cockpit module once, for the tenant in the current execution context. It stops
 * early if that tenant's info is missing or the tenant already has cockpits. Otherwise it finds
 * the master chart of accounts and loads its account-area trees. It flattens them into balance and
 * nominal account id lists. It then builds one category and two cockpits from the newest fiscal
 * year and four-language resource texts. Category and cockpits are then added to the context.
 */
using MediatR;
using System.Resources;
using System.Globalization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Localization;
using CockpitResources = Obbenix.Fa.Cockpits.Application.Resources.Localization.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

/// <summary>
/// Carries no data: the handler takes the tenant from the execution context.
/// </summary>
public sealed record AddCockpitModuleInitialDataCommand: IInitializationCommand;

internal class AddCockpitModuleInitialDataCommandHandler: IRequestHandler<AddCockpitModuleInitialDataCommand>
{
    private readonly CockpitDbContext _context;
    private readonly ICoaService _coaService;
    private readonly ITenantService _tenantService;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public AddCockpitModuleInitialDataCommandHandler(
        CockpitDbContext context,
        ICoaService coaService,
        ITenantService tenantService,
        IAccountService accountService,
        IExecutionContextAccessor executionContextAccessor)
    {
        _context = context;
        _coaService = coaService;
        _tenantService = tenantService;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task Handle(AddCockpitModuleInitialDataCommand request, CancellationToken cancellationToken)
    {
        var tenantId = _executionContextAccessor.TenantId;
        var tenant = await _tenantService.GetTenantInfo(tenantId, cancellationToken);

        if (tenant == null) return;

        // Any cockpit for the tenant counts as already seeded, so a repeat run for the same tenant
        // does nothing.
        var isExistAdded = _context.Cockpits.Any(x => x.TenantId == tenantId);
        if (isExistAdded == false)
        {
            Coa? masterCoa = null;
            var coaInfo = await _coaService.GetCoas(tenantId, cancellationToken);
            // masterCoa stays null if the coa info or its list is null, or if no entry has
            // IsMaster set.
            if (coaInfo != null && coaInfo.Coas != null)
            {
                masterCoa = coaInfo.Coas.FirstOrDefault(x => x.IsMaster);
            }

            // Asks for the master chart's trees for every account area id listed in coaInfo.
            var accountAreas = await _coaService.GetCoaTrees(tenantId, masterCoa!.Id, [.. coaInfo!.AccountAreas.Select(t=> t.Id)], cancellationToken);

            // Flattens each root of every BALANCE area, so nested items contribute their ids as
            // well, in the order FlattenTree yields them.
            var balanceAccountIds = accountAreas
                .Where(area => area.Type == AccountAreaType.BALANCE)
                .SelectMany(area => area.CoaTreeItems)
                .SelectMany(root => _coaService.FlattenTree(root))
                .Select(item => item.Id).ToList();

            // Same walk as above, limited to NOMINAL areas; these ids feed the cost center
            // cockpit.
            var nominalccountIds = accountAreas
                .Where(area => area.Type == AccountAreaType.NOMINAL)
                .SelectMany(area => area.CoaTreeItems)
                .SelectMany(root => _coaService.FlattenTree(root))
                .Select(item => item.Id).ToList();

            // The category is built first so its id can be given to both cockpits.
            var category = GetCategory(tenantId);

            var cockpits = GetCockpits(tenantId, tenant, category.Id, masterCoa!, balanceAccountIds, nominalccountIds);

            // The category is added even when GetCockpits returns an empty sequence.
            await _context.Categories.AddAsync(category, cancellationToken);
            await _context.Cockpits.AddRangeAsync(cockpits, cancellationToken);
        }
    }

    private IEnumerable<Domain.Entities.Cockpit> GetCockpits(
        Guid tenantId,
        TenantInfo tenant,
        Guid categoryId,
        Coa masterCoa,
        List<int> balanceAccountIds,
        List<int> nominalAccountIds)
    {
        // Ids are generated before Create so each cockpit's default columns can be tied to the
        // cockpit that owns them.
        var balanceCockpitId = Guid.NewGuid();
        var costCenterCockpitId = Guid.NewGuid();

        FiscalYear fiscalYear;
        if (tenant.FiscalYears != null && tenant.FiscalYears.Count > 0)
        {
            // Takes the fiscal year with the highest Id, e.g. Ids 3, 7 and 5 give 7.
            fiscalYear = tenant.FiscalYears.OrderBy(x => x.Id).Last();
        }
        else
        {
            // With no fiscal years no cockpits are built, because the default columns need a
            // fiscal year.
            return Enumerable.Empty<Domain.Entities.Cockpit>();
        }

        // Both entries use BalanceCockpit.Create with the same flags and category. They differ in
        // id, resource texts, and account list: balance ids for the first, nominal ids for the
        // second.
        var cockpits = new Domain.Entities.Cockpit[]
        {
            BalanceCockpit.Create(
                balanceCockpitId,
                ReadAllLanguages(nameof(CockpitResources.BalanceName)),
                ReadAllLanguages(nameof(CockpitResources.BalanceSubtitle)),
                ReadAllLanguages(nameof(CockpitResources.BalanceDescription)),
                true,
                categoryId,
                tenantId,
                false,
                true,
                masterCoa?.Id,
                new List<int>(),
                balanceAccountIds,
                Helpers.DefaultCustomColumnFactory.CreateDefaultColumns(balanceCockpitId, fiscalYear)),
            BalanceCockpit.Create(
                costCenterCockpitId,
                ReadAllLanguages(nameof(CockpitResources.CostCenterName)),
                ReadAllLanguages(nameof(CockpitResources.CostCenterSubtitle)),
                ReadAllLanguages(nameof(CockpitResources.CostCenterDescription)),
                true,
                categoryId,
                tenantId,
                false,
                true,
                masterCoa?.Id,
                new List<int>(),
                nominalAccountIds,
                Helpers.DefaultCustomColumnFactory.CreateDefaultColumns(costCenterCockpitId, fiscalYear))
        };

        return cockpits;
    }

    /// <summary>
    /// Looks up one resource key in four fixed cultures. Each value is passed to LocalizedString in
    /// the order de, en, fr, it. A lookup that yields null becomes an empty string.
    /// </summary>
    private LocalizedString ReadAllLanguages(string resourceKey)
    {
        var rm = CockpitResources.ResourceManager;

        var de = rm.GetString(resourceKey, new CultureInfo("de")) ?? string.Empty;
        var en = rm.GetString(resourceKey, new CultureInfo("en")) ?? string.Empty;
        var fr = rm.GetString(resourceKey, new CultureInfo("fr")) ?? string.Empty;
        var it = rm.GetString(resourceKey, new CultureInfo("it")) ?? string.Empty;

        return new LocalizedString(de, en, fr, it);
    }

    /// <summary>
    /// Each call makes a new Guid, so calling it twice would create two distinct categories.
    /// </summary>
    private Domain.Entities.Category GetCategory(Guid tenantId)
    {
        var category = Domain.Entities.Category.Create(
            Guid.NewGuid(),
            ReadAllLanguages(nameof(CockpitResources.CockpitType)),
            true,
            tenantId);
        return category;
    }
}
