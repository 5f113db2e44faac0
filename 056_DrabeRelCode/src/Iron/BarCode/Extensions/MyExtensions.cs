/*
 * Hashes strings, compares them without regard to case, and opens resource streams embedded in
 * this assembly. Both stream helpers pick the first manifest resource whose name ends with a
 * pooled suffix; the caller owns and must dispose the returned stream.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class MyExtensions
    {
        /// <summary>
        /// Multiplies the running hash and adds each character's code; a null string returns the
        /// seed, matching an empty string.
        /// </summary>
        internal static int GetHashString16(this string s)
        {
            int hash = ConstantPool.GetInt32(82);
            if (s == null)
                return hash;

            foreach (char c in s)
                hash = (hash * ConstantPool.GetInt32(17)) + c;

            return hash;

        }
        internal static System.IO.Stream GetEmbeddedAutoSizeStream()
        {
            var assembly = typeof(MyExtensions).Assembly;
            var resourceNames = assembly.GetManifestResourceNames();
            // First throws InvalidOperationException when no name ends with the suffix; the
            // ordinal match is case-sensitive.
            var resourceName = resourceNames.First(r => r.EndsWith(StringPool.Get(17080), StringComparison.Ordinal));

            return assembly.GetManifestResourceStream(resourceName);
        }
        internal static bool Compare(string string1, string string2)
        {
            // Invariant culture keeps the result the same on every machine; two nulls compare
            // equal.
            return
                CultureInfo.InvariantCulture.CompareInfo.Compare(
                    string1,
                    string2,
                    CompareOptions.IgnoreCase) == 0;
        }

        internal static System.IO.Stream GetEmbeddedModel()
        {
            var assembly = typeof(MyExtensions).Assembly;
            var resourceNames = assembly.GetManifestResourceNames();
            var resourceName = resourceNames.First(r => r.EndsWith(StringPool.Get(17038), StringComparison.Ordinal));

            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
