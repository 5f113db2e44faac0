/*
 * Holds one text in German, English, French and Italian and picks one of them by language code.
 */
namespace Obbenix.Fa.Rest.Client.Common;

public record LocalizedStringDto(string De, string En, string Fr, string It)
{
    /// <summary>
    /// Empty has all four texts empty, while FromString puts the same value in every language.
    /// </summary>
    public static LocalizedStringDto Empty { get; } = new(string.Empty, string.Empty, string.Empty, string.Empty);

    public static LocalizedStringDto FromString(string value)
    {
        return new LocalizedStringDto(value, value, value, value);
    }

    public string GetText(string localizationCode)
    {
        // Codes match exactly and case-sensitively, so "EN" or "en-US" throws ArgumentException.
        return localizationCode switch
        {
            "en" => En,
            "de" => De,
            "fr" => Fr,
            "it" => It,
            _ => throw new ArgumentException("Unsupported language code")
        };
    }
}
