/*
 * Fetches the report categories from the server in one GET, and declares a small record holding a
 * category's localized name.
 */
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportCategories;

public class ReportCategoriesService : IReportCategoriesService
{
    private readonly RestApiClient _restClient;

    internal ReportCategoriesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// The server's JSON array is deserialized directly into CategoryInfo items, with no filtering
    /// on the client.
    /// </summary>
    public Task<IReadOnlyList<CategoryInfo>> GetCategories(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<CategoryInfo>>(ObbenixRoutes.Reporting.Reports.Categories.Client(), cancellationToken);
}

/// <summary>
/// DTO for a report category.
/// </summary>
public record ReportCategoryDto(LocalizedStringDto Name);
