/*
 * Ordinal, case-insensitive string equality that does not depend on the current culture.
 */
namespace Obbenix.Scan.Helpers;

using System;

public static class Utils
{
    public static bool EqualNoCase(this string source, string str)
    {
        return StringComparer.OrdinalIgnoreCase.Compare(source, str) == 0;
    }
}
