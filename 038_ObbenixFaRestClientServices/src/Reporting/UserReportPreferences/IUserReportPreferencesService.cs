namespace Obbenix.Fa.Rest.Client.Services.Reporting.UserReportPreferences;

/// <summary>
/// Service for managing user report preferences (favorites, auto-refresh).
/// </summary>
public interface IUserReportPreferencesService
{
    /// <summary>
    /// Adds a report to user favorites.
    /// </summary>
    Task AddToFavorites(Guid reportId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes a report from user favorites.
    /// </summary>
    Task RemoveFromFavorites(Guid reportId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds a report to user auto-refresh.
    /// </summary>
    Task AddToAutoRefresh(Guid reportId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes a report from user auto-refresh.
    /// </summary>
    Task RemoveFromAutoRefresh(Guid reportId, CancellationToken cancellationToken = default);
}
