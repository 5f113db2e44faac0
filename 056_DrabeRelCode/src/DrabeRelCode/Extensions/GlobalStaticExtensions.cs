/*
 * Holds one hidden static DateTime, parsed once with the invariant culture and an exact
 * day-month-year format, so its value does not depend on the machine's regional settings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace DrabeRelCode.Extensions
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    static class GlobalStaticExtensions
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DateTime Zero = DateTime.ParseExact("01-01-1601 00:00:00", "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
    }
}
