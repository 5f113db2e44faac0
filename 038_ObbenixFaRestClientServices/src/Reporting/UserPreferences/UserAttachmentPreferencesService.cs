using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;

/// <summary>
/// REST API client service for user attachment preferences (favorites and auto-refresh).
/// </summary>
public class UserAttachmentPreferencesService : IUserAttachmentPreferencesService
{
    private readonly RestApiClient _restClient;

    internal UserAttachmentPreferencesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// Adds an attachment to user's favorites.
    /// </summary>
    public Task AddToFavorites(Guid attachmentId, CancellationToken cancellationToken = default)
    {
        // Favorites use POST to add and DELETE to remove on the same FavoritesById route for this
        // attachment id.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.Attachments.FavoritesById.Client(attachmentId), cancellationToken);
    }

    /// <summary>
    /// Removes an attachment from user's favorites.
    /// </summary>
    public Task RemoveFromFavorites(Guid attachmentId, CancellationToken cancellationToken = default)
    {
        // Same route as AddToFavorites; only the HTTP method distinguishes adding from removing.
        return _restClient.DeleteAsync(ObbenixRoutes.Reporting.Attachments.FavoritesById.Client(attachmentId), cancellationToken);
    }

    /// <summary>
    /// Adds an attachment to auto-refresh list.
    /// </summary>
    public Task AddToAutoRefresh(Guid attachmentId, CancellationToken cancellationToken = default)
    {
        // Attachments use the AutoRefreshById route, while reports use AutoRefresh; the two route
        // names are not interchangeable.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.Attachments.AutoRefreshById.Client(attachmentId), cancellationToken);
    }

    /// <summary>
    /// Removes an attachment from auto-refresh list.
    /// </summary>
    public Task RemoveFromAutoRefresh(Guid attachmentId, CancellationToken cancellationToken = default)
    {
        // Pairs with AddToAutoRefresh: DELETE on the same AutoRefreshById route removes the
        // attachment from the list.
        return _restClient.DeleteAsync(ObbenixRoutes.Reporting.Attachments.AutoRefreshById.Client(attachmentId), cancellationToken);
    }
}
