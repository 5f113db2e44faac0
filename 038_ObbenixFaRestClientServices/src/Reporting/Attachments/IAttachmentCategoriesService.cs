namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

/// <summary>
/// Same shape as the report categories contract, but counts attachment generators.
/// </summary>
public interface IAttachmentCategoriesService
{
    /// <summary>
    /// Returns the list of categoryies with the number of generators in each category.
    /// Used in a generator tab browser.
    /// </summary>
    Task<IReadOnlyList<CategoryInfo>> GetCategories(CancellationToken cancellationToken = default);
}
