/*
 * Parses amount text into a nullable decimal and returns null when the text is null, empty or
 * unreadable.
 */
namespace Obbenix.Scan.Helpers;

using System;
using System.Globalization;
using DTO;
using Parsers;

public static class Helper
{
    public static decimal? ToDecimal(this string? strAmount)
    {
        if (string.IsNullOrEmpty(strAmount))
            return null;

        // First try the invariant culture, with a dot as the decimal point and a comma for
        // grouping, e.g. "1,234.50" gives 1234.50.
        if (decimal.TryParse(strAmount, NumberStyles.Currency, CultureInfo.InvariantCulture, out var result))
            return result;

        // Adott esetben nem a . a tizedesjel elvalasztohely, hanem a , dat kuldtek
        // 7.154,60 Ft (example)
        if (strAmount.Contains(",") && strAmount.Contains("."))
        {
            var indexComma = strAmount.IndexOf(",");
            var indexDot = strAmount.IndexOf(".");
            // Whichever mark comes first is treated as the grouping mark and removed, and a
            // remaining comma becomes the decimal point, e.g. "7.154,60" turns into "7154.60".
            var deviderToRemove = indexComma < indexDot ? "," : ".";
            strAmount = strAmount.Replace(deviderToRemove, "");

            if (strAmount.Contains(","))
                strAmount = strAmount.Replace(",", ".");

            if (decimal.TryParse(strAmount, NumberStyles.Currency, CultureInfo.InvariantCulture, out result))
                return result;
        }

        return null;
    }
}
