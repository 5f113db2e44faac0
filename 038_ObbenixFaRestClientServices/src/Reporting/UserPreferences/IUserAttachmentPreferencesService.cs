namespace Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;

/// <summary>
/// Service for managing user attachment preferences (favorites, auto-refresh).
/// </summary>
public interface IUserAttachmentPreferencesService
{
    /// <summary>
    /// Adds an attachment to user favorites.
    /// </summary>
    Task AddToFavorites(Guid attachmentId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes an attachment from user favorites.
    /// </summary>
    Task RemoveFromFavorites(Guid attachmentId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds an attachment to user auto-refresh.
    /// </summary>
    Task AddToAutoRefresh(Guid attachmentId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes an attachment from user auto-refresh.
    /// </summary>
    Task RemoveFromAutoRefresh(Guid attachmentId, CancellationToken cancellationToken = default);
}
