/*
 * Loads the chart-of-accounts trees for one chart id, optionally narrowed by account area ids that
 * are sent as query parameters.
 */
using System.Net.Http.Json;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Coas;

public class CoaTreesService : ICoaTreesService
{
    private readonly RestApiClient _restClient;

    internal CoaTreesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<CoaTreesResponse> GetCoaTrees(int coaId, IEnumerable<int> accountAreaIds, CancellationToken cancellationToken = default)
    {
        var path = ObbenixRoutes.Legacy.Gl.CoasLegacyById.Client(coaId);

        // A null or empty id list leaves the path without a query string.
        if (accountAreaIds != null && accountAreaIds.Any())
        {
            // Each id becomes a repeated parameter, e.g. ids 3 and 7 give
            // "?accountAreaId=3&accountAreaId=7".
            var queryString = string.Join("&", accountAreaIds.Select(id => $"accountAreaId={id}"));
            path = $"{path}?{queryString}";
        }

        return _restClient.GetAsync<CoaTreesResponse>(path, cancellationToken);
    }
}
