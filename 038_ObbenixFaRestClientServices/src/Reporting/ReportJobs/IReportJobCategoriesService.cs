using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

/// <summary>
/// Category operations exposed to the client; every call takes a cancellation token that defaults
/// to none.
/// </summary>
public interface IReportJobCategoriesService
{
    /// <summary>
    /// Gets all report job categories.
    /// </summary>
    Task<IReadOnlyList<CategoryInfo>> GetCategories(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a specific report job category by Id.
    /// </summary>
    Task<ReportJobCategoryDto> GetCategory(Guid categoryId, CancellationToken cancellationToken = default);


    /// <summary>
    /// Creates a new report job category.
    /// </summary>

    Task CreateCategory(ReportJobCategoryDto category, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates an existing report job category.
    /// </summary>
    Task UpdateCategory(Guid categoryId, LocalizedStringDto name, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes an existing report job category.
    /// </summary>

    Task DeleteCategory(Guid categoryId, CancellationToken cancellationToken = default);

}
