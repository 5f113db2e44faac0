/*
 * Loads all Coa entries together with the account areas in one GET through the shared
 * RestApiClient, using a route from the legacy route table, and deserializes the reply into the
 * records below.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Coas;

public class CoaService : ICoaService
{
    private readonly RestApiClient _restClient;

    /// <summary>
    /// Internal, so only this assembly can create the service and hand it the shared client.
    /// </summary>
    internal CoaService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<CoasResponse> GetAll(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<CoasResponse>(ObbenixRoutes.Legacy.Gl.CoasLegacy.Client(), cancellationToken);
}

public record CoasResponse(
    IReadOnlyList<Coa> Coas,
    IReadOnlyList<AccountArea> AccountAreas);

public record Coa(
    int Id,
    string Name,
    bool IsMaster,
    IReadOnlyList<CoaView> Views);

public record AccountArea(int Id, string Name, AccountAreaType Type);
