/*
 * Third registration step. A modulus, a conditional XOR and a hash-length test decide between
 * returning quietly and continuing into LicenseRegistrationStep04 with the altered seed.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep03
    {
        internal static void Register(ulong seed, string key, lkfrld context)
        {
            // Callers get no signal of whether registration went ahead, since the method is void
            // and an early return looks the same as completion.
            seed %= (ulong)lkfscc.gvpath(827);

            if (seed < (ulong)lkfscc.gvpath(828))
            {
                if (seed % (ulong)lkfscc.gvpath(676) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(829);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(121)).ToString(lkfscb.gvpate(4587)).GetHashCode();
                var length = (hash.ToString() + lkfscb.gvpate(4592)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    return;
                }
            }

            LicenseRegistrationStep04.Register(seed, key, context);
        }
    }
}
