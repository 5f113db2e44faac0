/*
 * Extension methods that convert between a serialized string and a LocalizedString by delegating
 * each direction to LocalizedStringSerializer.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence;

public static class ConversionService
{
    public static LocalizedString GetLocalizedString(this string s)
        => LocalizedStringSerializer.Deserialize(s);

    public static string GetStringFromLocalized(this LocalizedString s)
        => LocalizedStringSerializer.Serialize(s);
}
