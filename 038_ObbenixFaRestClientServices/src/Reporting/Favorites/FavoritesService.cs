/*
 * Lists favorite reporting items, optionally filtered by category and name, and the category names
 * used for favorites, each through one GET on the shared RestApiClient with routes taken from
 * ObbenixRoutes.
 */
using Obbenix.Fa.Shared.Routes;
using Obbenix.Fa.Rest.Client.Services;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Favorites;

public class FavoritesService : IFavoritesService
{
    private readonly RestApiClient _restClient;

    internal FavoritesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<IReadOnlyList<FavoriteItemDto>> GetFavorites(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default)
    {
        // The output of FilterQuery.Build is appended to this base route, as in the attachment
        // list calls, so favorites filter the same way.
        var baseRoute = ObbenixRoutes.Reporting.Favorites.FavoritesEndpoint.Client();
        var route = baseRoute
            + FilterQuery.Build(categoryName, name);

        return _restClient.GetAsync<IReadOnlyList<FavoriteItemDto>>(route, cancellationToken);
    }

    public Task<IReadOnlyList<string>> GetFavoriteCategories(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<string>>(ObbenixRoutes.Reporting.Favorites.CategoriesEndpoint.Client(), cancellationToken);
}
