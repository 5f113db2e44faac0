/*
 * Exposes cockpit operations as thin asynchronous wrappers over one shared RestApiClient. Each
 * method turns its arguments into a relative route and, for writes, a request body. The client's
 * tasks are returned directly without awaiting, so results, exceptions and cancellation come from
 * the client. Cockpits are listed generically, while cost-center and balance cockpits each have
 * their own get, create, update, tenant-assignment and data routes. The only state is the client,
 * so calls may come in any order.
 */
namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

using System.Threading.Tasks;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;
using Obbenix.Fa.Shared.Routes;


internal class CockpitService : ICockpitService
{
    private readonly RestApiClient _restClient;

    /// <summary>
    /// Internal, so only code in this assembly can construct it; the client is stored as given and
    /// is never disposed here.
    /// </summary>
    internal CockpitService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// Unfiltered list from "cockpit/all"; the overload taking a tenant id narrows it to one
    /// tenant.
    /// </summary>
    public Task<IReadOnlyList<CockpitDto>> GetCockpits(CancellationToken cancellationToken)
        => _restClient.GetAsync<IReadOnlyList<CockpitDto>>("cockpit/all", cancellationToken);


    /// <summary>
    /// The three favourite methods share one route per cockpit, where POST adds, DELETE removes and
    /// GET reads, so only the HTTP verb tells them apart.
    /// </summary>
    public Task AddToFavorites(Guid cockpitId, CancellationToken cancellationToken)
        => _restClient.PostAsync(
                $"cockpit/{cockpitId}/favourites",
                cancellationToken
            );

    public Task DeleteFromFavorites(Guid cockpitId, CancellationToken cancellationToken)
        => _restClient.DeleteAsync(
                $"cockpit/{cockpitId}/favourites",
                cancellationToken
            );

    public Task<CockpitFavoriteDto> GetFavorites(Guid cockpitId, CancellationToken cancellationToken)
        => _restClient.GetAsync<CockpitFavoriteDto>($"cockpit/{cockpitId}/favourites", cancellationToken);

    public Task<IReadOnlyList<CockpitDto>> GetCockpits(Guid tenantId, CancellationToken cancellationToken)
       => _restClient
        .GetAsync<IReadOnlyList<CockpitDto>>($"cockpit/tenants/{tenantId}", cancellationToken);

    public Task<IReadOnlyList<CockpitDto>> GetCockpitsForCategory(Guid categoryId, CancellationToken cancellationToken)
        => _restClient
        .GetAsync<IReadOnlyList<CockpitDto>>($"cockpit/categories/{categoryId}", cancellationToken);

    public Task<CockpitTypes> GetCockpitType(Guid cockpitId, CancellationToken cancellationToken)
        => _restClient
        .GetAsync<CockpitTypes>($"cockpit/{cockpitId}/type", cancellationToken);

    public Task<CostCenterCockpitDto> GetCostCenterCockpit(Guid cockpitId, CancellationToken cancellationToken)
        => _restClient
        .GetAsync<CostCenterCockpitDto>($"cockpit/cost-center/{cockpitId}", cancellationToken);

    /// <summary>
    /// Unlike CreateBalanceCockpit, this create returns a result: the Guid produced by the typed
    /// post call.
    /// </summary>
    public Task<Guid> CreateCostCenterCockpit(CostCenterCockpitDto cockpit, CancellationToken cancellationToken)
        => _restClient
        .PostWithResultAsync<CostCenterCockpitDto, Guid>("cockpit/cost-center", cockpit, cancellationToken);

    public Task UpdateCostCenterCockpit(CostCenterCockpitDto cockpit, CancellationToken cancellationToken)
        => _restClient
        .PutAsync("cockpit/cost-center", cockpit, cancellationToken);

    /// <summary>
    /// Packs the tenants, account codes and cost-center codes into one CockpitCostCenterDto body
    /// posted to "cockpits/cost-center/{id}/tenants". The token has a default, so callers may omit
    /// it.
    /// </summary>
    public Task AssignCostCenterCockpitToTenants(Guid cockpitId, Guid[] tenantIds, IList<string> accountCodes,
        IList<string> costCenterCodes, CancellationToken cancellationToken = default)
        => _restClient.PostAsync(
            $"cockpits/cost-center/{cockpitId}/tenants", new CockpitCostCenterDto(tenantIds, accountCodes, costCenterCodes), cancellationToken);

    /// <summary>
    /// The posting column selection uses a fixed "cost-center/posting" route with no cockpit id, so
    /// this get and the update below address the same resource.
    /// </summary>
    public Task<PostingSelectedColumnsDtos> GetPostingsSelectedColumns(CancellationToken cancellationToken)
        => _restClient.GetAsync<PostingSelectedColumnsDtos>(
            "cost-center/posting",
            cancellationToken);

    public Task UpdatePostingsSelectedColumns(PostingSelectedColumnsDtos selectedColumns, CancellationToken cancellationToken)
        => _restClient.PutAsync("cost-center/posting", selectedColumns, cancellationToken);

    /// <summary>
    /// Both dates are formatted as yyyy-MM-dd, which drops the time of day: 5 March 2024 14:30
    /// becomes "2024-03-05". ObbenixRoutes builds the path from the id and these strings.
    /// </summary>
    public Task<CCAccountResponse> GetCostCenterData(Guid cockpitId, DateTime dateFrom, DateTime dateUntil, CancellationToken cancellationToken)
        => _restClient.GetAsync<CCAccountResponse>(
            ObbenixRoutes.Cockpit.Dashboard.CostCenterData.Client(cockpitId, dateFrom.ToString("yyyy-MM-dd"), dateUntil.ToString("yyyy-MM-dd")),
            cancellationToken);

    public Task<BalanceCockpitDto> GetBalanceCockpit(Guid cockpitId, CancellationToken cancellationToken)
        => _restClient
        .GetAsync<BalanceCockpitDto>($"cockpit/balance/{cockpitId}", cancellationToken);

    public Task CreateBalanceCockpit(BalanceCockpitDto cockpit, CancellationToken cancellationToken)
        => _restClient
        .PostAsync("cockpit/balance", cockpit, cancellationToken);

    public Task UpdateBalanceCockpit(BalanceCockpitDto cockpit, CancellationToken cancellationToken)
        => _restClient
        .PutAsync("cockpit/balance", cockpit, cancellationToken);

    /// <summary>
    /// Deletes through the generic cockpit route, whatever the cockpit's type.
    /// </summary>
    public Task Delete(Guid id, CancellationToken cancellationToken)
        => _restClient
        .DeleteAsync($"cockpit/{id}", cancellationToken);

    /// <summary>
    /// Follows the same pattern as the cost-center assignment, but sends a single code list inside
    /// a CockpitCoaDto.
    /// </summary>
    public Task AssignBalanceCockpitToTenants(Guid cockpitId, Guid[] tenantIds, IList<string> codes, CancellationToken cancellationToken = default)
        => _restClient
        .PostAsync($"cockpits/balance/{cockpitId}/tenants", new CockpitCoaDto(tenantIds, codes), cancellationToken);

    public Task<CoaResponse> GetCoaBalance(Guid cockpitId, CancellationToken cancellationToken)
       => _restClient
        .GetAsync<CoaResponse>(
           $"cockpit/balance/{cockpitId}/coa",
            cancellationToken
        );

    /// <summary>
    /// Each account area becomes a repeated query key, so year 2024 with areas [1, 3] gives
    /// ".../fiscal-years/2024?accountAreas=1&amp;accountAreas=3". An empty list leaves a bare
    /// trailing "?", and a null list throws from Select.
    /// </summary>
    public Task<CoaResponse> GetCoaBalance(Guid cockpitId, int currentFiscalyear, IList<int> accountAreas, CancellationToken cancellationToken)
       => _restClient
        .GetAsync<CoaResponse>(
           $"cockpit/balance/{cockpitId}/coa/fiscal-years/{currentFiscalyear}?{string.Join("&", accountAreas.Select(a => $"accountAreas={a}"))}",
            cancellationToken
        );

    /// <summary>
    /// Export and import both use CockpitModuleDto, so a module exported for one tenant has the
    /// right shape to be imported for another.
    /// </summary>
    public Task<CockpitModuleDto> ExportCockpits(Guid tenantId, CancellationToken cancellationToken)
        => _restClient.GetAsync<CockpitModuleDto>($"cockpit/export/{tenantId}", cancellationToken);

    public Task ImportCockpits(Guid tenantId, CockpitModuleDto cockpitModule, CancellationToken cancellationToken)
        => _restClient.PostAsync($"cockpit/import/{tenantId}", cockpitModule, cancellationToken);
}
