/*
 * Describes the four supported languages. Each has a short code, a regional full name, and
 * cultures built from the code. Of maps either name to one of the four.
 */
using System.Globalization;

namespace Obbenix.Fa.BuildingBlocks.Application.Localization;

public class LocalizationLanguage
{
	public string Name { get; }

	public string FullName { get; }

	private LocalizationLanguage(string name, string fullName)
	{
		Name = name;
		FullName = fullName;
		// Both cultures are built from the short code, e.g. "fr", not from FullName.
		CultureInfo = CultureInfo.GetCultureInfo(name);
		ReportCultureInfo = CultureInfo.GetCultureInfo(name);
	}

	public CultureInfo CultureInfo { get; }

	public CultureInfo ReportCultureInfo { get; }

	public static LocalizationLanguage German { get; } = new("de", "de-CH");

	public static LocalizationLanguage English { get; } = new("en", "en-US");

	public static LocalizationLanguage French { get; } = new("fr", "fr-CH");

	public static LocalizationLanguage Italian { get; } = new("it", "it-CH");

	private static readonly LocalizationLanguage[] AllLanguages = new[]
	{
		German,
		English,
		French,
		Italian
	};

	private bool Match(string name) =>
		string.Equals(name, Name, StringComparison.OrdinalIgnoreCase) ||
		string.Equals(name, FullName, StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// Matching is case-insensitive on either name, e.g. "FR-ch" gives French. Unknown or null
	/// names fall back to German.
	/// </summary>
	public static LocalizationLanguage Of(string name) =>
		AllLanguages.FirstOrDefault(lang => lang.Match(name)) ?? German;
}
