/*
 * Fixed set of four report languages, each pairing an id, a short culture code, a regional code
 * and a localized name; lookups by code or id fall back to German.
 */
using System.Globalization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Framework.Context;

public class LocalizationLanguage
{
    private LocalizationLanguage(int id, string code, string regionalCode, string name)
    {
        Id = id;
        Code = code;
        RegionalCode = regionalCode;
        // The culture comes from the short Code, not RegionalCode, so English uses culture en
        // rather than en-US.
        CultureInfo = CultureInfo.GetCultureInfo(Code);
        Name = name;
    }

    public CultureInfo CultureInfo { get; }

    public static LocalizationLanguage English { get; } = new(1, "en", "en-US", ReportingLocalization.LocLanguage_English);

    public static LocalizationLanguage French { get; } = new(2, "fr", "fr-CH", ReportingLocalization.LocLanguage_French);

    public static LocalizationLanguage German { get; } = new(3, "de", "de-CH", ReportingLocalization.LocLanguage_German);

    public static LocalizationLanguage Italian { get; } = new(4, "it", "it-CH", ReportingLocalization.LocLanguage_Italian);

    /// <summary>
    /// This field must stay below the four properties because static initializers run in textual
    /// order, so if it were moved above them it would hold nulls.
    /// </summary>
    public static LocalizationLanguage[] Languages = new[] { German, English, French, Italian };

    public static LocalizationLanguage Default { get { return German; } }

    public static LocalizationLanguage FromCode(string code)
    {
        return FromCode(code, Default);
    }

    public static LocalizationLanguage FromCode(string code, LocalizationLanguage fallback)
    {
        // The comparison is exact and case-sensitive, so EN returns the fallback.
        return Languages.SingleOrDefault(x => x.Code == code) ?? fallback;
    }

    public static LocalizationLanguage FromId(int id)
    {
        return Languages.SingleOrDefault(x => x.Id == id) ?? Default;
    }

    public int Id { get; }

    public string Code { get; }

    public string Name { get; }

    public string RegionalCode { get; }
}
