/*
 * Holds one read-only DateTime parsed from a fixed day-first string with the invariant culture, so
 * the machine's locale can't change the result.
 */
using System;
using System.ComponentModel;

namespace DrabeRelCode.Extensions
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Noop
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DateTime ExpirationDate =
            DateTime.ParseExact("01/01/2022", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
    }
}
