/*
 * LocalizationService chooses a language code, either the forced one if set or else the execution
 * context's, and passes it to extension methods that return the matching field of a
 * LocalizedString or LocalizedStringDto. Each extension normalizes the code through
 * LocalizationLanguage.Of and switches on its Name, so any name other than de, en, fr or it
 * returns the German value.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Localization;

using System.Collections.ObjectModel;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

public class LocalizationService : ILocalizationService
{
    /// <summary>
    /// This stays null until ForceLocalizationLanguage is called. After that it overrides the
    /// context language for every later call on this instance, and no shown member clears it.
    /// </summary>
    private string? _forcedLanguageName;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public LocalizationService(IExecutionContextAccessor executionContextAccessor)
    {
        _executionContextAccessor = executionContextAccessor;
    }


    public void ForceLocalizationLanguage(string languageName)
    {
        _forcedLanguageName = languageName;
    }

    public string Localize(LocalizedString locString)
    {
        return locString.Localize(_forcedLanguageName ?? _executionContextAccessor.LocalizationLanguageName);
    }

    public string LocalizeDto(LocalizedStringDto locString)
    {
        return locString.LocalizeDto(_forcedLanguageName ?? _executionContextAccessor.LocalizationLanguageName);
    }

    public IReadOnlyCollection<string> LocalizeDtoList(IReadOnlyCollection<LocalizedStringDto> locStrings)
    {
        List<string> result = new();

        // The override is checked for each element. An empty input yields an empty read-only
        // collection.
        result.AddRange(
            locStrings.Select(ls => ls.LocalizeDto(_forcedLanguageName ?? _executionContextAccessor.LocalizationLanguageName)));
        return new ReadOnlyCollection<string>(result);
    }
}

internal static class LocalizedStringExtensions
{
    public static string Localize(this LocalizedString locString, string languageCode)
    {
        // The switch uses the normalized Name, not the raw languageCode, so the comparison depends
        // on how LocalizationLanguage.Of maps its input.
        return LocalizationLanguage.Of(languageCode).Name switch
        {
            "de" => locString.DeValue,
            "en" => locString.EnValue,
            "fr" => locString.FrValue,
            "it" => locString.ItValue,
            _ => locString.DeValue,
        };
    }

    public static string LocalizeDto(this LocalizedStringDto locString, string languageCode)
    {
        return LocalizationLanguage.Of(languageCode).Name switch
        {
            "de" => locString.De,
            "en" => locString.En,
            "fr" => locString.Fr,
            "it" => locString.It,
            _ => locString.De,
        };
    }
}
