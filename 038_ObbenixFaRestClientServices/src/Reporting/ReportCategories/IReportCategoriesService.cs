namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportCategories;

/// <summary>
/// Report generators counted per category, feeding the generator tab browser.
/// </summary>
public interface IReportCategoriesService
{
    /// <summary>
    /// Returns the list of categoryies with the number of generators in each category.
    /// Used in a generator tab browser.
    /// </summary>
    Task<IReadOnlyList<CategoryInfo>> GetCategories(CancellationToken cancellationToken = default);
}
