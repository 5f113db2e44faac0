/*
 * Declares the asynchronous contract for reading, listing, creating, renaming and deleting cockpit
 * categories keyed by Guid. Names travel as LocalizedStringDto, and every call takes a
 * cancellation token that defaults to none.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Category;

public interface ICockpitCategoriesService
{
    Task<CategoryDto> GetCockpitCategory(Guid categoryId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<CategoryInfoDto>> GetCockpitCategories(CancellationToken cancellationToken = default);
    Task<IReadOnlyList<CategoryInfoDto>> GetAssignedCockpitCategories(CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the category id from the caller and also returns a Guid; the signature alone does not
    /// say whether the two match.
    /// </summary>
    Task<Guid> CreateCockpitCategory(Guid categoryId, LocalizedStringDto name, bool isdefault, CancellationToken cancellationToken = default);
    Task DeleteCockpitCategory(Guid categoryId, CancellationToken cancellationToken = default);
    Task UpdateCockpitCategory(Guid categoryId, LocalizedStringDto name, CancellationToken cancellationToken = default);
}
