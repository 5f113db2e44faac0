/*
 * Declares reading, creating, renaming, deleting and listing report job categories. Create takes a
 * whole ReportJobCategoryDto, while rename takes only the id and a LocalizedStringDto name.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public interface IReportJobCategoriesService
{
    Task<ReportJobCategoryDto> GetCategory(Guid categoryId, CancellationToken cancellationToken = default);

    Task CreateCategory(ReportJobCategoryDto category, CancellationToken cancellationToken = default);

    Task UpdateCategory(Guid categoryId, LocalizedStringDto name, CancellationToken cancellationToken = default);

    Task DeleteCategory(Guid categoryId, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<CategoryInfo>> GetCategories(CancellationToken cancellationToken = default);
}
