using System;
using System.Globalization;

namespace Obbenix.Fa.Vats.Application.Application.Common.Export;

/// <summary>
/// Formats cell values for export. Formattable values (dates, decimals, longs) use the
/// invariant culture so the file content is the same on every machine.
/// </summary>
internal static class ExportValueFormatter
{
    /// <summary>
    /// Null becomes an empty cell. IFormattable values get a null format, meaning each type's
    /// general format, under the invariant culture; anything else falls back to its own ToString.
    /// </summary>
    public static string Format(object? value)
    {
        return value switch
        {
            null => string.Empty,
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString() ?? string.Empty
        };
    }
}
