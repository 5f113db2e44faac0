/*
 * Fetches the attachment category list with one GET to reporting/attachments/categories through
 * the RestApiClient given to the internal constructor, returning it typed as a read-only list.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

/// <summary>
/// Service for attachment category operations
/// </summary>
public class AttachmentCategoriesService : IAttachmentCategoriesService
{
    private readonly RestApiClient _restClient;

    internal AttachmentCategoriesService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<IReadOnlyList<CategoryInfo>> GetCategories(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<CategoryInfo>>("reporting/attachments/categories", cancellationToken);
}
