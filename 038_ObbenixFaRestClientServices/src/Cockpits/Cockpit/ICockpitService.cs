/*
 * Declares the cockpit contract: listing cockpits, reading a cockpit's type, managing favorites,
 * and creating, updating and assigning cost center and balance cockpits to tenants. It also covers
 * reading their data, deleting cockpits, and exporting or importing a tenant's cockpits as one
 * CockpitModuleDto.
 */
namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public interface ICockpitService
{
    Task<IReadOnlyList<CockpitDto>> GetCockpits(CancellationToken cancellationToken = default);
    
    /// <summary>
    /// An overload that narrows the listing by a tenant id; the other overload takes no id.
    /// </summary>
    Task<IReadOnlyList<CockpitDto>> GetCockpits(Guid tenantId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<CockpitDto>> GetCockpitsForCategory(Guid categoryId, CancellationToken cancellationToken = default);

    Task<CockpitTypes> GetCockpitType(Guid cockpitId, CancellationToken cancellationToken = default);

    Task AddToFavorites(Guid cockpitId, CancellationToken cancellationToken = default);
    
    Task DeleteFromFavorites(Guid cockpitId, CancellationToken cancellationToken = default);
    
    Task<CockpitFavoriteDto> GetFavorites(Guid cockpitId, CancellationToken cancellationToken = default);

    Task<CostCenterCockpitDto> GetCostCenterCockpit(Guid cockpitId, CancellationToken cancellationToken = default);
    Task<Guid> CreateCostCenterCockpit(CostCenterCockpitDto cockpit, CancellationToken cancellationToken = default);
    Task UpdateCostCenterCockpit(CostCenterCockpitDto cockpit, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Takes a single cockpit id with an array of tenant ids, plus account code and cost center
    /// code lists that are passed along with the assignment.
    /// </summary>
    Task AssignCostCenterCockpitToTenants(Guid cockpitId, Guid[] tenantIds, IList<string> accountCodes, IList<string> costCenterCodes, CancellationToken cancellationToken = default);

    Task<PostingSelectedColumnsDtos>
        GetPostingsSelectedColumns(CancellationToken cancellationToken = default);

    Task UpdatePostingsSelectedColumns(PostingSelectedColumnsDtos selectedcolumns,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes an explicit date range, unlike the balance reads, which take a fiscal year or no
    /// period at all.
    /// </summary>
    Task<CCAccountResponse> GetCostCenterData(Guid cockpitId, DateTime dateFrom, DateTime dateUntil, CancellationToken cancellationToken = default);

    Task<BalanceCockpitDto> GetBalanceCockpit(Guid cockpitId, CancellationToken cancellationToken = default);

    Task CreateBalanceCockpit(BalanceCockpitDto cockpit, CancellationToken cancellationToken = default);

    Task UpdateBalanceCockpit(BalanceCockpitDto cockpit, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// The balance variant takes one list of codes where the cost center variant takes two.
    /// </summary>
    Task AssignBalanceCockpitToTenants(Guid cockpitId, Guid[] tenantIds, IList<string> codes, CancellationToken cancellationToken = default);

    Task<CoaResponse> GetCoaBalance(Guid cockpitId, CancellationToken cancellationToken = default);

    /// <summary>
    /// An overload that adds a fiscal year and a list of account area numbers to the cockpit id.
    /// </summary>
    Task<CoaResponse> GetCoaBalance(Guid cockpitId, int currentFiscalyear, IList<int> AccountAreas,
        CancellationToken cancellationToken = default);
    
    Task Delete(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the other members, the import and export calls give their cancellation token no
    /// default, so callers must always pass one.
    /// </summary>
    Task<CockpitModuleDto> ExportCockpits(Guid tenantId, CancellationToken cancellationToken);

    Task ImportCockpits(Guid tenantId, CockpitModuleDto cockpitModule, CancellationToken cancellationToken);
}
