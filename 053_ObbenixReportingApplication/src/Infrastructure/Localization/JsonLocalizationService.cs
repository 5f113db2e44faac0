/*
 * Looks up a resource key in the German, English, French and Italian cultures and serializes the
 * results as a JSON object keyed by language code.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Localization;

using System.Text.Json;
using Obbenix.Reporting.Application.Domain.Reports.Services;
using Obbenix.Reporting.Application.Resources;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

internal class JsonLocalizationService : IJsonLocalizationService
{
    /// <summary>
    /// The class holds no state, so this one shared instance can be used without dependency
    /// injection.
    /// </summary>
    public static readonly JsonLocalizationService Instance = new JsonLocalizationService();

    public string GetLocalizationJson(string key)
    {

        // ResourceManager.GetString returns null when no resource is found for the key, and
        // JsonSerializer writes such entries as JSON null.
        var dict = new Dictionary<string, string>
        {
            ["de"] = Localization.ResourceManager.GetString(key, LocalizationLanguage.German.CultureInfo),
            ["en"] = Localization.ResourceManager.GetString(key, LocalizationLanguage.English.CultureInfo),
            ["fr"] = Localization.ResourceManager.GetString(key, LocalizationLanguage.French.CultureInfo),
            ["it"] = Localization.ResourceManager.GetString(key, LocalizationLanguage.Italian.CultureInfo)
        };

        return JsonSerializer.Serialize(dict);
    }
}
