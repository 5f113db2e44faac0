namespace Obbenix.Fa.Rest.Client.Services.Reporting.Favorites;

/// <summary>
/// A null category or name means no filter on that field.
/// </summary>
public interface IFavoritesService
{
    Task<IReadOnlyList<FavoriteItemDto>> GetFavorites(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Returns the list of favorite report categories for a client manager (mandant) menu
    /// </summary>
    Task<IReadOnlyList<string>> GetFavoriteCategories(CancellationToken cancellationToken = default);
}
