namespace Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;

/// <summary>
/// Service for managing user report job preferences (favorites).
/// </summary>
public interface IUserReportJobPreferencesService
{
    /// <summary>
    /// Adds a report job to user favorites.
    /// </summary>
    Task AddToFavorites(Guid reportJobId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes a report job from user favorites.
    /// </summary>
    Task RemoveFromFavorites(Guid reportJobId, CancellationToken cancellationToken = default);
}
