/*
 * Provides internal string helpers: a multiply-and-add hash over a string's characters, an
 * invariant-culture comparison check, and two openers for embedded resources in the assembly
 * holding cntifl, each chosen by a name suffix.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace Iron.BarCode.Extensions
{
    internal static class StringResourceExtensions
    {
        internal static int ComputeHash(this string value)
        {
            var result = cntiik.hvdwhi(76);

            // A null string returns the seed value unchanged without entering the loop.
            if (value == null)
            {
                return result;
            }

            for (var i = cntiik.hvdwhi(1); i < value.Length; i += cntiik.hvdwhi(0))
            {
                var c = value[i];
                // The running total is multiplied by a factor before each character's code is
                // added.
                result = result * cntiik.hvdwhi(17) + c;
            }

            return result;
        }

        internal static Stream OpenFirstResource()
        {
            var asm = typeof(cntifl).Assembly;
            var names = asm.GetManifestResourceNames();
            // First throws if no resource name ends with the suffix; the caller owns and must
            // dispose the returned stream.
            var first = names.First(n => n.EndsWith(cntiij.hvdwhf(15771), (StringComparison)cntiik.hvdwhi(10)));

            return asm.GetManifestResourceStream(first);
        }

        internal static bool CompareMatches(string value, string other)
        {
            // Returns true only when the comparison result equals the looked-up value.
            return CultureInfo.InvariantCulture.CompareInfo.Compare(value, other, (CompareOptions)cntiik.hvdwhi(0)) == cntiik.hvdwhi(1);
        }

        internal static Stream OpenSecondResource()
        {
            var asm = typeof(cntifl).Assembly;
            var names = asm.GetManifestResourceNames();
            // Same lookup as OpenFirstResource, with a different suffix key.
            var first = names.First(n => n.EndsWith(cntiij.hvdwhf(15458), (StringComparison)cntiik.hvdwhi(10)));

            return asm.GetManifestResourceStream(first);
        }
    }
}
