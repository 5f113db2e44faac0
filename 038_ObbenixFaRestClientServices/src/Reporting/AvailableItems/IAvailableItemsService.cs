namespace Obbenix.Fa.Rest.Client.Services.Reporting.AvailableItems;

/// <summary>
/// The grouped result feeds choices of what can be added to reports and jobs.
/// </summary>
public interface IAvailableItemsService
{
    /// <summary>
    /// Returns the list of available items, grouped by type and category.
    /// </summary>
    Task<AvailableItemsDto> GetAvailableItems(CancellationToken cancellationToken = default);
}
