/*
 * Picks the request's language code from the Accept-Language header. Only the exact codes en, de,
 * fr and it are accepted, and anything else falls back to "de".
 */
using Microsoft.AspNetCore.Http;

namespace Obbenix.Reporting.Application.Infrastructure.Localization;

internal static class LocalizationHelper
{
    // Wir machen ein Fallback.
    private const string DEF_LANGUAGE_CODE = "de";
    private static readonly List<string> LANGUAGE_CODES = new()
    {
        "en","de","fr","it"
    };
    public const string LOCALIZATION_HEADER_KEY = "Accept-Language";
    public static string GetCurrentLocalizationLanugageCode(HttpContext? httpContent)
    {
        // This is null only when the context is null; a missing header gives an empty string. The
        // list match is exact and case-sensitive, so "en-US", "EN" or "de,en" all fall back to
        // "de".
        var langCode = httpContent?.Request?.Headers[LOCALIZATION_HEADER_KEY].ToString();

        if (langCode is null || LANGUAGE_CODES.Contains(langCode) == false)
            return DEF_LANGUAGE_CODE;

        return langCode;
    }
}
