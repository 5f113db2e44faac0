/*
 * Localizes LocalizedString values. LocalizeFromJson deserializes the JSON first, and unparsable
 * input becomes all-empty strings.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Localization;

public interface ILocalizationService
{
    string Localize(LocalizedString locString);

    string LocalizeFromJson(string jsonLocString)
    {
        return Localize(LocalizedStringSerializer.Deserialize(jsonLocString));
    }
}
