using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.UserReportPreferences;

/// <summary>
/// REST API client service for user report preferences (favorites and auto-refresh).
/// </summary>
public class UserReportPreferencesService : IUserReportPreferencesService
{
    private readonly RestApiClient _restClient;

    internal UserReportPreferencesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// Adds a report to user's favorites.
    /// </summary>
    public Task AddToFavorites(Guid reportId, CancellationToken cancellationToken = default)
    {
        // Favorites use POST to add and DELETE to remove on the same FavoritesById route for this
        // report id.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.Reports.FavoritesById.Client(reportId), cancellationToken);
    }

    /// <summary>
    /// Removes a report from user's favorites.
    /// </summary>
    public Task RemoveFromFavorites(Guid reportId, CancellationToken cancellationToken = default)
    {
        // Same route as AddToFavorites; only the HTTP method distinguishes adding from removing.
        return _restClient.DeleteAsync(ObbenixRoutes.Reporting.Reports.FavoritesById.Client(reportId), cancellationToken);
    }

    /// <summary>
    /// Adds a report to auto-refresh list.
    /// </summary>
    public Task AddToAutoRefresh(Guid reportId, CancellationToken cancellationToken = default)
    {
        // Reports use the AutoRefresh route, while attachments use AutoRefreshById; the two route
        // names are not interchangeable.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.Reports.AutoRefresh.Client(reportId), cancellationToken);
    }

    /// <summary>
    /// Removes a report from auto-refresh list.
    /// </summary>
    public Task RemoveFromAutoRefresh(Guid reportId, CancellationToken cancellationToken = default)
    {
        // Pairs with AddToAutoRefresh: DELETE on the same AutoRefresh route removes the report
        // from the list.
        return _restClient.DeleteAsync(ObbenixRoutes.Reporting.Reports.AutoRefresh.Client(reportId), cancellationToken);
    }
}
