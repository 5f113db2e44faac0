/*
 * Hashes a string into an int, compares two strings under the invariant culture, and opens
 * embedded resources from the assembly containing pssccp by matching a name suffix.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Iron.BarCode.Extensions;

internal static class StringResourceHelpers
{
    internal static int GetStableHash(this string value)
    {
        // A null string returns this starting value unchanged; otherwise each visited character's
        // code is added after multiplying the running value.
        int num = psscfa.kwbmit(76);
        if (value == null)
        {
            return num;
        }
        for (int i = psscfa.kwbmit(1); i < value.Length; i += psscfa.kwbmit(0))
        {
            char c = value[i];
            num = num * psscfa.kwbmit(16) + c;
        }
        return num;
    }

    internal static Stream GetFirstResourceStream()
    {
        var assembly = typeof(global::Iron.BarCode.Extensions.pssccp).Assembly;
        var names = assembly.GetManifestResourceNames();
        // First throws InvalidOperationException when no resource name ends with the suffix.
        var resName = names.First(n => n.EndsWith(psscez.kwbmiq(50380), (StringComparison)psscfa.kwbmit(64)));
        return assembly.GetManifestResourceStream(resName);
    }

    internal static bool CompareInvariant(string value, string other)
    {
        // Returns true only when the comparison result equals this one value, not for any
        // ordering.
        return CultureInfo.InvariantCulture.CompareInfo.Compare(value, other, (CompareOptions)psscfa.kwbmit(0)) == psscfa.kwbmit(1);
    }

    internal static Stream GetSecondResourceStream()
    {
        var assembly = typeof(global::Iron.BarCode.Extensions.pssccp).Assembly;
        var names = assembly.GetManifestResourceNames();
        // Same lookup as GetFirstResourceStream with a different suffix; the caller owns the
        // returned stream.
        var resName = names.First(n => n.EndsWith(psscez.kwbmiq(50371), (StringComparison)psscfa.kwbmit(64)));
        return assembly.GetManifestResourceStream(resName);
    }
}
