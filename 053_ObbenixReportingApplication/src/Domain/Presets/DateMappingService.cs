using System;
using System;
using System.Globalization;

namespace Obbenix.Reporting.Application.Domain.Presets;

/// <summary>
/// Parses and formats dates using the fixed invariant form yyyy-MM-dd, for example 2024-03-31.
/// </summary>
public class DateMappingService
{
    private const string DATE_FORMAT = "yyyy-MM-dd";

    public static bool CanParse(string value)
    {
        return DateTime.TryParseExact(
            value,
            DATE_FORMAT,
            CultureInfo.InvariantCulture,
            DateTimeStyles.None,
            out _);
    }

    /// <summary>
    /// Null, empty or blank input returns DateTime.MinValue and does not throw. Any other text not
    /// in yyyy-MM-dd form throws FormatException.
    /// </summary>
    public static DateTime Parse(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return DateTime.MinValue;
        }

        return DateTime.ParseExact(
            value,
            DATE_FORMAT,
            CultureInfo.InvariantCulture,
            DateTimeStyles.None);
    }

    /// <summary>
    /// The invariant culture is used here, not the current one, so the year is written in the
    /// Gregorian form that Parse expects.
    /// </summary>
    public static string ToString(DateTime date)
    {
        return date.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
    }
}
