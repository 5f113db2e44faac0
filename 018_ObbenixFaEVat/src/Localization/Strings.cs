/*
 * Message keys; each has a matching default text in StringsValues, and Localizer registers all
 * five when built with defaults.
 */
namespace Obbenix.Fa.EVat.Localization;

public static class Strings
{
    public const string Xml_Export_ActivityId_Empty = "Xml.Export.ActivityId.Empty";
    public const string Xml_Export_Uid_Empty = "Xml.Export.Uid.Empty";
    public const string Xml_Export_Uid_Invalid = "Xml.Export.Uid.Invalid";
    public const string Xml_Export_ActivityId_Empty_Title = "Xml.Export.ActivityId.Empty.Title";
    public const string Xml_Export_Uid_Title = "Xml.Export.Uid.Title";
}
