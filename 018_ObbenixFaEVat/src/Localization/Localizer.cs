/*
 * Looks up message text by key. Built without a dictionary, it creates a case-insensitive one
 * filled with the default English texts. AddString adds or overwrites an entry, and Localize falls
 * back to the key itself.
 */
namespace Obbenix.Fa.EVat.Localization;

public class Localizer : ILocalizer
{
    private readonly IDictionary<string, string> _strings;

    public Localizer(IDictionary<string, string>? strings = null)
    {
        if (strings != null)
        {
            // The caller's dictionary is kept by reference, so AddString changes it and its own
            // key comparer applies.
            _strings = strings;
        }
        else
        {
            // initialize with defaults
            _strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            AddString(Strings.Xml_Export_ActivityId_Empty, StringsValues.Xml_Export_ActivityId_Empty);
            AddString(Strings.Xml_Export_Uid_Empty, StringsValues.Xml_Export_Uid_Empty);
            AddString(Strings.Xml_Export_Uid_Invalid, StringsValues.Xml_Export_Uid_Invalid);
            AddString(Strings.Xml_Export_ActivityId_Empty_Title, StringsValues.Xml_Export_ActivityId_Empty_Title);
            AddString(Strings.Xml_Export_Uid_Title, StringsValues.Xml_Export_Uid_Title);
        }
    }

    public void AddString(string key, string value)
    {
        _strings[key] = value;
    }

    public string Localize(string stringId)
    {
        // Missing keys and null values both return the key, so Localize("Foo") with no entry gives
        // "Foo".
        return _strings.TryGetValue(stringId, out var value) ? value ?? stringId : stringId;
    }
}
