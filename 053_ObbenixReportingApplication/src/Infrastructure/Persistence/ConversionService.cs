using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Infrastructure.Persistence.ValueConverter;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence;

/// <summary>
/// Conversion between a LocalizedString and its serialized string form as stored in the database.
/// </summary>
public static class ConversionService
{
    public static LocalizedString GetLocalizedString(string s)
        => LocalizedStringSerializer.Deserialize(s);

    public static string GetStringFromLocalized(LocalizedString s)
        => LocalizedStringSerializer.Serialize(s);
}
