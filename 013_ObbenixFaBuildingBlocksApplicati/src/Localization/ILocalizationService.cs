/*
 * Contract for turning localized values, their DTOs or their stored JSON into one string, plus a
 * way to force the output language.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Localization;

public interface ILocalizationService
{
	string Localize(LocalizedString? locString);

	/// <summary>
	/// Blank or invalid JSON reaches Localize as an all-empty value.
	/// </summary>
	public string LocalizeFromJson(string jsonLocString) =>
		Localize(LocalizedStringSerializer.Deserialize(jsonLocString));

	string LocalizeDto(LocalizedStringDto? locString);

	IReadOnlyCollection<string> LocalizeDtoList(IReadOnlyCollection<LocalizedStringDto> locStrings);

	void ForceLocalizationLanguage(string languageName);
}
