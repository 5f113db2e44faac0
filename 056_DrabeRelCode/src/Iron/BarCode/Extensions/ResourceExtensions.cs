/*
 * Gives string helpers and opens embedded resources from the assembly that holds rnfetz. It folds
 * a string into an int hash, compares two strings under the invariant culture, and opens one of
 * two manifest resources by matching a name suffix.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal static class ResourceExtensions
    {
        internal static int ComputeHash(this string value)

        {
            int hash = rnfewk.wpckdb(71);
            if (value == null)
            {
                // A null string returns the seed value unchanged.
                return hash;
            }

            string text = value;
            for (int index = rnfewk.wpckdb(1); index < text.Length; index += rnfewk.wpckdb(0))
            {
                char ch = text[index];
                // Each character updates the running hash by multiplication and addition, so
                // strings with the same characters in a different order usually give different
                // hashes.
                hash = hash * rnfewk.wpckdb(16) + ch;
            }

            return hash;
        }

        internal static Stream OpenPrimaryResource()

        {
            Assembly assembly = typeof(rnfetz).Assembly;
            string[] names = assembly.GetManifestResourceNames();
            // First throws InvalidOperationException when no resource name ends with the suffix.
            string resourceName = names.First(name => name.EndsWith(rnfewj.wpckcy(904), (StringComparison)rnfewk.wpckdb(57)));
            return assembly.GetManifestResourceStream(resourceName);
        }

        internal static bool CompareInvariant(string first, string second)

        {
            return CultureInfo.InvariantCulture.CompareInfo.Compare(first, second, (CompareOptions)rnfewk.wpckdb(0)) == rnfewk.wpckdb(1);
        }

        internal static Stream OpenSecondaryResource()

        {
            Assembly assembly = typeof(rnfetz).Assembly;
            string[] names = assembly.GetManifestResourceNames();
            // This is the same lookup as OpenPrimaryResource, but with a different suffix.
            string resourceName = names.First(name => name.EndsWith(rnfewj.wpckcy(919), (StringComparison)rnfewk.wpckdb(57)));
            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
