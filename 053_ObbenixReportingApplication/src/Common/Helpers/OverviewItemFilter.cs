/*
 * Localizes an overview item's stored category, title, subtitle and description, then tests them
 * against optional category and name filters, returning a localized snapshot only when both pass.
 * LocalizeAndMatch deserializes each stored string with LocalizedStringSerializer and localizes it
 * through the service. It checks the category first. Both filters match by case-insensitive
 * substring.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Common.Helpers;

/// <summary>
/// Pure predicates that decide which overview items match the category and name filters.
/// </summary>
public static class OverviewItemFilter
{
    public static bool MatchesName(string? filter, string title, string subTitle, string description)
    {
        // A null, empty or whitespace-only name filter matches every item, so "  " returns true
        // without searching any text.
        if (string.IsNullOrWhiteSpace(filter))
        {
            return true;
        }

        return title.Contains(filter, StringComparison.OrdinalIgnoreCase)
            || subTitle.Contains(filter, StringComparison.OrdinalIgnoreCase)
            || description.Contains(filter, StringComparison.OrdinalIgnoreCase);
    }

    public static bool MatchesCategory(string? filter, string category)
    {
        // Only a null or empty filter counts as no filter here, so a whitespace filter such as " "
        // must appear inside the category to match.
        return string.IsNullOrEmpty(filter)
            || category.Contains(filter, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Localizes an item and applies the optional category and name filters.
    /// Returns the localized snapshot if the item matches, otherwise null.
    /// </summary>
    public static OverviewItemText? LocalizeAndMatch(
        ILocalizationService localizationService,
        string? categoryFilter,
        string? nameFilter,
        string category,
        string title,
        string subTitle,
        string description)
    {
        var localizedCategory = localizationService.Localize(LocalizedStringSerializer.Deserialize(category));

        // When the category fails, the item is rejected before the title, subtitle and description
        // are deserialized and localized.
        if (!MatchesCategory(categoryFilter, localizedCategory))
        {
            return null;
        }

        var localizedTitle = localizationService.Localize(LocalizedStringSerializer.Deserialize(title));
        var localizedSubTitle = localizationService.Localize(LocalizedStringSerializer.Deserialize(subTitle));
        var localizedDescription = localizationService.Localize(LocalizedStringSerializer.Deserialize(description));

        // The name filter is tested against the localized texts, not the stored serialized
        // strings.
        if (!MatchesName(nameFilter, localizedTitle, localizedSubTitle, localizedDescription))
        {
            return null;
        }

        return new OverviewItemText(localizedTitle, localizedSubTitle, localizedDescription, localizedCategory);
    }
}
