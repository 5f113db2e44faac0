/*
 * Converts LocalizedString to and from JSON with default System.Text.Json options, so the property
 * names stay DeValue, EnValue, FrValue and ItValue.
 */
using System.Text.Json;

namespace Obbenix.Fa.BuildingBlocks.Application.Localization;

public static class LocalizedStringSerializer
{
	static JsonSerializerOptions _jsonSerializerOptions = new JsonSerializerOptions();

	public static string Serialize(LocalizedString localizedString) =>
		JsonSerializer.Serialize(localizedString, _jsonSerializerOptions);

	/// <summary>
	/// Never throws. Blank input, malformed JSON or a JSON null all end in a new all-empty value,
	/// because the exception is swallowed.
	/// </summary>
	public static LocalizedString Deserialize(string localizedString)
	{
		try
		{
			if (!string.IsNullOrWhiteSpace(localizedString))
				return JsonSerializer.Deserialize<LocalizedString>(localizedString, _jsonSerializerOptions) ?? throw new Exception("Can't parse localized string json value " + localizedString);
		}
		catch { }

		return new LocalizedString("", "", "", "");
	}

	/// <summary>
	/// Uses the same fallback as Deserialize, so bad input gives a DTO of four empty strings.
	/// </summary>
	public static LocalizedStringDto DeserializeDto(string localizedString)
	{
		var localizedStr = Deserialize(localizedString);

		return new LocalizedStringDto(
			localizedStr.DeValue,
			localizedStr.EnValue,
			localizedStr.FrValue,
			localizedStr.ItValue);
	}
}
