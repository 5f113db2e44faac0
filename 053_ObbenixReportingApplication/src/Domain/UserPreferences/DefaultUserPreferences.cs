/*
 * Default user preference flags: not marked as favorite, auto refresh switched on.
 */
namespace Obbenix.Reporting.Application.Domain.UserPreferences;

internal static class DefaultUserPreferences {
	public const bool IsFavoriteDefault = false;
	public const bool AutoRefreshDefault = true;
}
