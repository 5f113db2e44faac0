/*
 * Record holding one text in German, English, French and Italian. It has converters to and from
 * LocalizedStringDto, a per-language containment test and an emptiness check.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Localization;

public record LocalizedString
{
    /// <summary>
    /// Single instance shared by every caller, including Of when given a null DTO. Its properties
    /// have public setters, so any change to it is seen everywhere.
    /// </summary>
    public static readonly LocalizedString Empty = new(string.Empty, string.Empty, string.Empty, string.Empty);

    public LocalizedString(string deValue, string enValue, string frValue, string itValue)
    {
        DeValue = deValue;
        EnValue = enValue;
        FrValue = frValue;
        ItValue = itValue;
    }
    
    public string DeValue { get; set; }

    public string EnValue { get; set; }

    public string FrValue { get; set; }

    public string ItValue { get; set; }

    /// <summary>
    /// A null DTO maps to the shared Empty instance instead of throwing.
    /// </summary>
    public static LocalizedString Of(LocalizedStringDto localizedStringDto)
        => localizedStringDto != null
            ? new LocalizedString(localizedStringDto.De, localizedStringDto.En, localizedStringDto.Fr, localizedStringDto.It)
            : Empty;
    
    public static LocalizedStringDto Of(LocalizedString localizedString)
        => new (
            localizedString.DeValue,
            localizedString.EnValue,
            localizedString.FrValue,
            localizedString.ItValue);

    /// <summary>
    /// Every language must contain the matching value, using ordinal, case-sensitive matching. For
    /// example, "Hello" contains "ell". Empty strings match anything, so Empty is contained in any
    /// instance with non-null values.
    /// </summary>
    public bool Contains(LocalizedString value)
    {
        return ItValue.Contains(value.ItValue) && EnValue.Contains(value.EnValue) && DeValue.Contains(value.DeValue) && FrValue.Contains(value.FrValue) ? true : false;
    }
    
    /// <summary>
    /// True only when all four values are null or empty. Whitespace counts as content.
    /// </summary>
    public bool IsEmpty => string.IsNullOrEmpty(EnValue) && string.IsNullOrEmpty(DeValue) && string.IsNullOrEmpty(FrValue) && string.IsNullOrEmpty(ItValue);
}
