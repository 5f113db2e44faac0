/*
 * Default English texts for the message keys, loaded by Localizer when it is built without a
 * dictionary; each constant has the same name as its key in Strings.
 */
namespace Obbenix.Fa.EVat.Localization;

public static class StringsValues
{
    public const string Xml_Export_ActivityId_Empty =
        "The XML export requires at least one Activity-ID. Configure an Activity-ID in the VAT code settings and try again.";

    public const string Xml_Export_Uid_Empty =
        "UID is required for eVAT V2 declaration. Please provide the UID in Tenant settings.";

    public const string Xml_Export_Uid_Invalid = "The UID format is invalid.";

    public const string Xml_Export_ActivityId_Empty_Title = "Activity-ID required";

    public const string Xml_Export_Uid_Title = "Invalid UID";
}
