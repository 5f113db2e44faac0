/*
 * Turns an entered business identifier into the form CHE plus nine digits. It throws
 * ArgumentException with a localized message when the input is blank or cannot be brought into
 * that form.
 */
using System.Text.RegularExpressions;
using Obbenix.Fa.EVat.Localization;

namespace Obbenix.Fa.EVat.Transformation;

public static partial class UidNormalizer
{
    public static string Normalize(string uid, ILocalizer localizer)
    {
        if (string.IsNullOrWhiteSpace(uid))
        {
            throw new ArgumentException(localizer.Localize("Xml.Export.Uid.Empty"));
        }

        // Separators are stripped after upper-casing, so che-123.456.789 becomes CHE123456789,
        // while a tab left inside still fails the final check.
        var normalized = uid.Trim()
            .ToUpperInvariant()
            .Replace("-", string.Empty)
            .Replace(".", string.Empty)
            .Replace(" ", string.Empty);

        // A bare 123456789 gets the prefix, but 012345678 then fails because the first digit must
        // be 1 to 9.
        if (DigitOnlyUidRegex().IsMatch(normalized))
        {
            normalized = $"CHE{normalized}";
        }

        if (!UidRegex().IsMatch(normalized))
        {
            throw new ArgumentException(localizer.Localize("Xml.Export.Uid.Invalid"));
        }

        return normalized;
    }

    [GeneratedRegex("^[0-9]{9}$")]
    private static partial Regex DigitOnlyUidRegex();

    [GeneratedRegex("^CHE[1-9][0-9]{8}$")]
    private static partial Regex UidRegex();
}
