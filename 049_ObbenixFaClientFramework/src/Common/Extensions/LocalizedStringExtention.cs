/*
 * Builds a LocalizedString for a resource key by reading its text in four fixed cultures from the
 * given ResourceManager.
 */
namespace Obbenix.Fa.Client.Framework.Common.Extensions;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public static class LocalizedStringExtention
{
	public static LocalizedString GetLocalizedStringFromResource(this string value, System.Resources.ResourceManager resourceManager)
	{
		// A missing entry becomes an empty string, so LocalizedString never gets null; normal
		// resource fallback may still return text from a parent or neutral culture.
		var eN = resourceManager.GetString(value, new System.Globalization.CultureInfo("en")) ?? System.String.Empty;
		var dE = resourceManager.GetString(value, new System.Globalization.CultureInfo("de")) ?? System.String.Empty;
		var fR = resourceManager.GetString(value, new System.Globalization.CultureInfo("fr")) ?? System.String.Empty;
		var iT = resourceManager.GetString(value, new System.Globalization.CultureInfo("it")) ?? System.String.Empty;

		// The German text goes first here while the lookups above start with English; the argument
		// order must match the LocalizedString constructor.
		return new LocalizedString(dE, eN, fR, iT);
	}
}
