/*
 * Builds LocalizedString values from a ResourceManager by looking up one key in four fixed
 * cultures. It also parses stored JSON through LocalizedStringSerializer.
 */
using System.Globalization;
using System.Resources;

namespace Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;

public static class LocalizedStringExtention
{
    public static LocalizedString GetLocalizedStringFromResource(this string value, ResourceManager resourceManager)
    {
        // A culture with no resource gives an empty string. ResourceManager's usual culture
        // fallback may still return the neutral resource text.
        var en = resourceManager.GetString(value, new CultureInfo("en")) ?? string.Empty;
        var de = resourceManager.GetString(value, new CultureInfo("de")) ?? string.Empty;
        var fr = resourceManager.GetString(value, new CultureInfo("fr")) ?? string.Empty;
        var it = resourceManager.GetString(value, new CultureInfo("it")) ?? string.Empty;
        // Arguments go in German, English, French, Italian order to match the constructor.
        return new LocalizedString(de, en, fr, it);
    }

    /// <summary>
    /// Reads a localized string from its stored JSON form (see LocalizedStringSerializer).
    /// </summary>
    public static LocalizedString Deserialize(this string value) => LocalizedStringSerializer.Deserialize(value);
}
