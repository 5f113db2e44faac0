/*
 * Last registration step. After the usual modulus, conditional XOR and hash-length test, it either
 * returns quietly or calls lkfrsk.xqssiv with the transformed seed, key and context.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep07
    {
        internal static void Register(ulong seed, string key, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(842);

            if (seed < (ulong)lkfscc.gvpath(843))
            {
                if (seed % (ulong)lkfscc.gvpath(844) < (ulong)lkfscc.gvpath(72))
                {
                    seed ^= (ulong)lkfscc.gvpath(845);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(846)).ToString(lkfscb.gvpate(7308)).GetHashCode();
                var length = (hash.ToString() + lkfscb.gvpate(7329)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    return;
                }
            }

            // Reached only if none of the seven steps returned early.
            lkfrsk.xqssiv(seed, key, context);
        }
    }
}
