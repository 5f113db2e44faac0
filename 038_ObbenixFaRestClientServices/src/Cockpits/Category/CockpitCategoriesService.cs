/*
 * Wraps the cockpit category endpoints under "cockpit/category" as thin async calls on one shared
 * RestApiClient. Each method maps to a single HTTP request with no caching or local state, and any
 * failure surfaces from the client call.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Category;

internal class CockpitCategoriesService : ICockpitCategoriesService
{
    private readonly RestApiClient _restClient;

    internal CockpitCategoriesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    #region Cockpitcategory Management

    /// <summary>
    /// The caller picks the category id; the arguments are packed into a CategoryDto as the POST
    /// body, and the Guid in the reply is returned as is.
    /// </summary>
    public Task<Guid> CreateCockpitCategory(Guid categoryId, LocalizedStringDto name, bool isdefault, CancellationToken cancellationToken = default)
        => _restClient.PostWithResultAsync<CategoryDto, Guid>("cockpit/category", new(categoryId, name, isdefault), cancellationToken);

    public Task<IReadOnlyList<CategoryInfoDto>> GetCockpitCategories(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<CategoryInfoDto>>("cockpit/category/all", cancellationToken);

    /// <summary>
    /// Same item shape as the full list, but served from the "assigned" endpoint, so it can return
    /// a subset of the categories.
    /// </summary>
    public Task<IReadOnlyList<CategoryInfoDto>> GetAssignedCockpitCategories(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<CategoryInfoDto>>("cockpit/category/assigned", cancellationToken);

    public Task<CategoryDto> GetCockpitCategory(Guid categoryId, CancellationToken cancellationToken = default)
        => _restClient.GetAsync<CategoryDto>($"cockpit/category/{categoryId}", cancellationToken);

    public Task DeleteCockpitCategory(Guid categoryId, CancellationToken cancellationToken = default)
        => _restClient.DeleteAsync($"cockpit/category/{categoryId}", cancellationToken);

    /// <summary>
    /// Only the localized name goes in the PUT body, so this call cannot change the default flag.
    /// </summary>
    public Task UpdateCockpitCategory(Guid categoryId, LocalizedStringDto name, CancellationToken cancellationToken = default)
        => _restClient.PutAsync($"cockpit/category/{categoryId}", name, cancellationToken);

    #endregion Cockpitcategory Management

}

/// <summary>
/// The list shape carries a plain string name and a cockpit count, while the single-category shape
/// keeps the full localized name.
/// </summary>
public record CategoryInfoDto(Guid Id, string Name, bool IsDefault, int CockpitCount);
public record CategoryDto(Guid Id, LocalizedStringDto Name, bool IsDefault);
