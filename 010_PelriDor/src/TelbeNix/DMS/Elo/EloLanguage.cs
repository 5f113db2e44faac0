/*
 * Holds a fixed table of language entries, each pairing a short lowercase code with a name shown
 * to users; ToString returns that name, so instances can go straight into lists that display items
 * as text.
 */
namespace TelbeNix.DMS.Elo;

public class EloLanguage
{
    /// <summary>
    /// Entries are listed in this order, so a list filled from the array shows them the same way;
    /// only pt-br carries a region suffix.
    /// </summary>
    public static EloLanguage[] AllLanguages = new EloLanguage[]
    {
        new EloLanguage ( "da", "Dansk" ),
        new EloLanguage ( "de", "Deutsch" ),
        new EloLanguage ( "en", "English" ),
        new EloLanguage ( "es", "Español" ),
        new EloLanguage ( "fr", "Français" ),
        new EloLanguage ( "it", "Italiano" ),
        new EloLanguage ( "hu", "Magyar" ),
        new EloLanguage ( "nl", "Nederlands" ),
        new EloLanguage ( "pl", "Polsky" ),
        new EloLanguage ( "pt", "Português" ),
        new EloLanguage ( "pt-br", "Português(Brasil)" ),
        new EloLanguage ( "ro", "Romana" ),
        new EloLanguage ( "sl", "Slovensky" ),
        new EloLanguage ( "sr", "Srpski" ),
        new EloLanguage ( "sv", "Svenska" ),
        new EloLanguage ( "tr", "Türkçe" ),
        new EloLanguage ( "fi", "suomi" ),
        new EloLanguage ( "cs", "Česky" ),
        new EloLanguage ( "el", "Ελληνικά" ),
        new EloLanguage ( "ru", "Русский" ),
        new EloLanguage ( "ar", "اَلْعَرَبِيَّةُ" )
    };

    /// <summary>
    /// Stores both values as given, with no check for null or empty text; the get-only properties
    /// keep them fixed afterwards.
    /// </summary>
    public EloLanguage ( string name, string displayName )
    {
        Name = name;
        DisplayName = displayName;
    }

    public string Name { get; }

    public string DisplayName { get; }

    public override string ToString ( ) => DisplayName;
}
