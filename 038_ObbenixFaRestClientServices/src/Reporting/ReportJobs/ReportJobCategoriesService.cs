using System.Net.Http;
using Obbenix.Fa.Shared.Routes;
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

/// <summary>
/// Maps each category operation onto the report job categories route, appending the category Id for
/// single-item calls.
/// </summary>
public class ReportJobCategoriesService : IReportJobCategoriesService
{
    private readonly RestApiClient _restClient;

    /// <summary>
    /// Internal so that instances come only from within this assembly, sharing its RestApiClient.
    /// </summary>
    internal ReportJobCategoriesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// Gets all report job categories.
    /// </summary>
    public Task<IReadOnlyList<CategoryInfo>> GetCategories(
        CancellationToken cancellationToken = default)
    {
        // The list comes from the collection route itself, with no Id segment.
        return _restClient.GetAsync<IReadOnlyList<CategoryInfo>>(ObbenixRoutes.Reporting.ReportJobs.ReportJobCategories.Client(), cancellationToken);
    }

    /// <summary>
    /// Gets a specific report job category by Id.
    /// </summary>
    public Task<ReportJobCategoryDto> GetCategory( 
        Guid categoryId, 
        CancellationToken cancellationToken = default)
    {
        // Guid interpolates in its default hyphenated form, giving the category route followed by
        // /{categoryId}.
        return _restClient.GetAsync<ReportJobCategoryDto>($"{ObbenixRoutes.Reporting.ReportJobs.ReportJobCategories.Client()}/{categoryId}", cancellationToken);
    }


    /// <summary>
    /// Creates a new report job category.
    /// </summary>

    public Task CreateCategory(
        ReportJobCategoryDto category,
        CancellationToken cancellationToken = default)
    {
        // Create posts the whole dto, Id included, to the collection route.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.ReportJobs.ReportJobCategories.Client(), category, cancellationToken);
    }

    /// <summary>
    /// Updates an existing report job category.
    /// </summary>
    public Task UpdateCategory(
        Guid categoryId,
        LocalizedStringDto name,
        CancellationToken cancellationToken = default)
    {
        // Only the localized name is sent; the Id travels in the route, not the body.
        return _restClient.PutAsync($"{ObbenixRoutes.Reporting.ReportJobs.ReportJobCategories.Client()}/{categoryId}", name, cancellationToken);
    }

    /// <summary>
    /// Deletes an existing report job category.
    /// </summary>

    public Task DeleteCategory(
        Guid categoryId,
        CancellationToken cancellationToken = default)
    {
        // Delete sends no body; the Id in the route selects the category.
        return _restClient.DeleteAsync($"{ObbenixRoutes.Reporting.ReportJobs.ReportJobCategories.Client()}/{categoryId}", cancellationToken);
    }

}
