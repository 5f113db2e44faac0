using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Localization;

/// <summary>
/// Picks the text of the current user's language; any other language falls back to German.
/// </summary>
public class LocalizationService(IExecutionContextAccessor executionContextAccessor) : ILocalizationService
{
    public string Localize(LocalizedString locString) => executionContextAccessor.LocalizationLanguage.Name switch
    {
        "en" => locString.EnValue,
        "fr" => locString.FrValue,
        "it" => locString.ItValue,
        _ => locString.DeValue,
    };
}
