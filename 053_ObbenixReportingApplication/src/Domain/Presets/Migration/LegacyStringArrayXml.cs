/*
 * Normalizes a legacy value to a string array: null, blank or non-string input gives empty, arrays
 * pass through, XML text yields every element named string, and other strings become one entry.
 */
using System.Xml.Linq;

namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

public static class LegacyStringArrayXml
{
    public static string[] Parse(object? value)
    {
        return value switch
        {
            null => [],
            string[] array => array,
            string s when string.IsNullOrWhiteSpace(s) => [],

            string s when s.TrimStart().StartsWith('<') =>
                XDocument.Parse(s)
                    .Descendants()
                    .Where(e => e.Name.LocalName == "string")
                    .Select(e => e.Value)
                    .ToArray(),

            string s => [s],

            _ => []
        };
    }
}
