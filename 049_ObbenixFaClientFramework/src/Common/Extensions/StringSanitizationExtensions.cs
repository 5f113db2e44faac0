/*
 * Cleans a possibly null string by dropping control characters and trimming whitespace.
 */
namespace Obbenix.Fa.Client.Framework.Common.Extensions;

public static class StringSanitizationExtensions
{
	public static string Sanitize(this string? input)
	{
		// Null and empty input both give an empty string, never null.
		if (string.IsNullOrEmpty(input)) return string.Empty;

		var sanitized = new string(input.Where(c => !char.IsControl(c)).ToArray());
		return sanitized.Trim();
	}
}
