/*
 * Turns text into a four-language value, parsing a JSON object case-insensitively and otherwise
 * repeating the input in every language.
 */
using System.Text.Json;

namespace JalraRex.Localization
{
	public record MultilLanguageString(string De, string En, string Fr, string It)
	{
		public static MultilLanguageString? TryToDeserialize(string json)
		{
			try
			{
				if (!string.IsNullOrEmpty(json) && json.StartsWith("{") && json.EndsWith("}"))
				{
					// A JSON null result, like a thrown exception, falls back to repeating the raw
					// text.
					return JsonSerializer.Deserialize<MultilLanguageString>(json, _jsonSerializerOptions) ?? FromString(json);
				}
			}
			catch
			{
			}
			return FromString(json);
		}

		private readonly static JsonSerializerOptions _jsonSerializerOptions = new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true
		};

		private static MultilLanguageString FromString(string str) => new MultilLanguageString(str, str, str, str);

	}
}
