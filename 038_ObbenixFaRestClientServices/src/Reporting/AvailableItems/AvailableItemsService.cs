/*
 * Reads the available-item counts with one GET through the shared RestApiClient, taking the route
 * from ObbenixRoutes and returning the result typed as AvailableItemsDto.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.AvailableItems;

public class AvailableItemsService : IAvailableItemsService
{
    private readonly RestApiClient _restClient;

    internal AvailableItemsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<AvailableItemsDto> GetAvailableItems(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<AvailableItemsDto>(ObbenixRoutes.Reporting.AvailableItems.Endpoint.Client(), cancellationToken);
}
