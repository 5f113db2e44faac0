/*
 * Provides string helpers: a hash built only from the characters of a string, a culture-invariant
 * string comparison, and two methods that open a manifest resource stream from the assembly that
 * defines lkfrzj, each picked by a different name suffix.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;

namespace Iron.BarCode.Extensions
{
    internal static class StringExtensions
    {
        internal static int GetStableHash(this string text)
        {
            var hash = lkfscc.gvpath(76);
            // A null string returns the starting seed unchanged instead of throwing.
            if (text == null) return hash;
            for (var index = lkfscc.gvpath(1); index < text.Length; index += lkfscc.gvpath(0))
                hash = hash * lkfscc.gvpath(17) + text[index];

            return hash;
        }

        internal static Stream OpenFirstResource()
        {
            var assembly = typeof(lkfrzj).Assembly;
            var names = assembly.GetManifestResourceNames();
            // First throws InvalidOperationException when no resource name ends with the suffix.
            var resourceName = names.First(name => name.EndsWith(lkfscb.gvpate(58593),
                (StringComparison)lkfscc.gvpath(10)));
            // The caller owns the returned stream and must dispose it.
            return assembly.GetManifestResourceStream(resourceName);
        }

        internal static bool AreEquivalent(string first, string second)
        {
            return CultureInfo.InvariantCulture.CompareInfo.Compare(first, second,
                (CompareOptions)lkfscc.gvpath(0)) == lkfscc.gvpath(1);
        }

        internal static Stream OpenSecondResource()
        {
            var assembly = typeof(lkfrzj).Assembly;
            var names = assembly.GetManifestResourceNames();
            var resourceName = names.First(name => name.EndsWith(lkfscb.gvpate(58606),
                (StringComparison)lkfscc.gvpath(10)));
            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
