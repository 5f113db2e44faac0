/*
 * Counts of available reporting items returned for the current user.
 */
namespace Obbenix.Reporting.Application.Features.AvailableItems;

public record AvailableItemsDto(int Favorites, int StandardReports, int CustomReports, int Attachments, int FavoritesExcludingReportJobs);
