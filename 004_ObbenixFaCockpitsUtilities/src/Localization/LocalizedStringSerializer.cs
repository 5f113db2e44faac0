/*
 * Converts LocalizedString to and from JSON with default System.Text.Json options, so the property
 * names stay DeValue, EnValue, FrValue and ItValue. DeserializeDto reuses Deserialize and copies
 * its result into a DTO.
 */
using System.Text.Json;

namespace Obbenix.Fa.Cockpits.Utilities.Localization;

public static class LocalizedStringSerializer
{
    private static JsonSerializerOptions _jsonSerializerOptions = new();
    
    public static string Serialize(LocalizedString localizedString)
    {
        return JsonSerializer.Serialize(localizedString, _jsonSerializerOptions);
    }

    /// <summary>
    /// Never throws. Null, empty or malformed input, and a JSON literal null (turned into an
    /// exception inside the try), all fall through to the all-empty result.
    /// </summary>
    public static LocalizedString Deserialize(string localizedString)
    {
        try
        {
            if (!string.IsNullOrEmpty(localizedString))
            {
                return JsonSerializer.Deserialize<LocalizedString>(localizedString, _jsonSerializerOptions)
                       ?? throw new Exception("Can't parse localized string json value " + localizedString);
            }
        }
        catch (Exception)
        {
            // ignored
        }

        // Creates a new instance on every call rather than returning LocalizedString.Empty.
        return new LocalizedString("", "", "", "");
    }
    
    public static LocalizedStringDto DeserializeDto(string localizedString)
    {
        var l = Deserialize(localizedString);
        return new LocalizedStringDto(l.DeValue, l.EnValue, l.FrValue, l.ItValue);
    }
}
