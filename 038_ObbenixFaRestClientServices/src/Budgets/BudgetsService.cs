/*
 * Fetches budgets through the shared RestApiClient, either every budget or those for one fiscal
 * year, each deserialized as a read-only list of BudgetDto.
 */
using System.Net.Http.Json;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Budgets;

public class BudgetsService : IBudgetsService
{
    private readonly RestApiClient _restClient;

    internal BudgetsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }
    public Task<IReadOnlyList<BudgetDto>> GetAll(CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<IReadOnlyList<BudgetDto>>(
            ObbenixRoutes.Legacy.Gl.Budgets.Client(), cancellationToken);
    }

    /// <summary>
    /// The fiscal year id is passed into the BudgetById route builder, which produces the request
    /// path.
    /// </summary>
    public Task<IReadOnlyList<BudgetDto>> GetByFiscalYearId(int fiscalYearId, CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<IReadOnlyList<BudgetDto>>(
            ObbenixRoutes.Legacy.Gl.BudgetById.Client(fiscalYearId), cancellationToken);
    }
}
