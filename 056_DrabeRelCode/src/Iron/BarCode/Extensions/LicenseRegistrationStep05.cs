/*
 * Fifth registration step. It reduces the seed and may XOR it. It then either returns early or
 * passes the changed seed, key and context to LicenseRegistrationStep06.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep05
    {
        internal static void Register(ulong seed, string key, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(834);

            if (seed < (ulong)lkfscc.gvpath(835))
            {
                // The XOR applies only when the remainder by a second divisor is under a
                // threshold. The new seed then feeds both the hash and the next step.
                if (seed % (ulong)lkfscc.gvpath(836) < (ulong)lkfscc.gvpath(71))
                {
                    seed ^= (ulong)lkfscc.gvpath(837);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(735)).ToString(lkfscb.gvpate(7257)).GetHashCode();
                var length = (hash.ToString() + lkfscb.gvpate(7270)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    return;
                }
            }

            LicenseRegistrationStep06.Register(seed, key, context);
        }
    }
}
