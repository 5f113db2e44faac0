using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;

/// <summary>
/// REST API client service for user report job preferences (favorites).
/// </summary>
public class UserReportJobPreferencesService : IUserReportJobPreferencesService
{
    private readonly RestApiClient _restClient;

    internal UserReportJobPreferencesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// Adds a report job to user's favorites.
    /// </summary>
    public Task AddToFavorites(Guid reportJobId, CancellationToken cancellationToken = default)
    {
        // Report jobs offer favorites only, with no auto-refresh calls, unlike reports and
        // attachments.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.ReportJobs.FavoritesById.Client(reportJobId), cancellationToken);
    }

    /// <summary>
    /// Removes a report job from user's favorites.
    /// </summary>
    public Task RemoveFromFavorites(Guid reportJobId, CancellationToken cancellationToken = default)
    {
        // Same route as AddToFavorites; only the HTTP method distinguishes adding from removing.
        return _restClient.DeleteAsync(ObbenixRoutes.Reporting.ReportJobs.FavoritesById.Client(reportJobId), cancellationToken);
    }
}
