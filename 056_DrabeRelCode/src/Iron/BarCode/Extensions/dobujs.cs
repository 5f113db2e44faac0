using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Extension helpers that fold a string into an integer hash, compare two strings with the
/// invariant culture's CompareInfo, and open manifest resource streams from the assembly containing
/// dobujd, each chosen by a name suffix.
/// </summary>
internal static class dobujs
{
    internal static int easdex(this string text)
    {
        var hash = dobuln.cqlxap(73);
        // A null string skips the loop and yields the seed unchanged.
        if (text == null)
        {
            return hash;
        }
        for (var index = dobuln.cqlxap(1); index < text.Length; index += dobuln.cqlxap(0))
        {
            // Each visited character is folded in by multiplying the running value and adding its
            // char code.
            hash = (hash * dobuln.cqlxap(16)) + text[index];
        }
        return hash;
    }

    internal static Stream? easdey()
    {
        var assembly = typeof(dobujd).Assembly;
        var resourceNames = assembly.GetManifestResourceNames();
        // First throws InvalidOperationException when no resource name has the suffix, so a
        // missing resource fails here rather than returning null.
        var resourceName = resourceNames.First(name => name.EndsWith(dobulm.cqlxam(5503), (StringComparison)dobuln.cqlxap(47)));
        return assembly.GetManifestResourceStream(resourceName);
    }

    internal static bool easdez(string? first, string? second)
    {
        // Compare returns a negative, zero or positive number, and only an exact match with the
        // cqlxap value gives true.
        return CultureInfo.InvariantCulture.CompareInfo.Compare(first, second, (CompareOptions)dobuln.cqlxap(0)) == dobuln.cqlxap(1);
    }

    internal static Stream? easdfa()
    {
        var assembly = typeof(dobujd).Assembly;
        var resourceNames = assembly.GetManifestResourceNames();
        // As in easdey, only the suffix differs.
        var resourceName = resourceNames.First(name => name.EndsWith(dobulm.cqlxam(5446), (StringComparison)dobuln.cqlxap(47)));
        return assembly.GetManifestResourceStream(resourceName);
    }
}
