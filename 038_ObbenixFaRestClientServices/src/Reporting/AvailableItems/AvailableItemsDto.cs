/*
 * Five integer counts of reporting items, as returned by AvailableItemsService.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting.AvailableItems;

public record AvailableItemsDto(
    int Favorites,
    int StandardReports,
    int CustomReports,
    int Attachments,
    int FavoritesExcludingReportJobs
);
