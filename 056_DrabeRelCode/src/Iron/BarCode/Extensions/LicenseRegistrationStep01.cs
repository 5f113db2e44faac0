/*
 * First of seven chained registration steps. The seed is reduced and possibly XORed, and a
 * hash-length test can end registration silently; otherwise LicenseRegistrationStep02 continues.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep01
    {
        internal static void Register(ulong seed, string key, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(820);

            if (seed < (ulong)lkfscc.gvpath(821))
            {
                if (seed % (ulong)lkfscc.gvpath(343) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(822);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(823)).ToString(lkfscb.gvpate(4545)).GetHashCode();
                var length = (hash.ToString() + lkfscb.gvpate(4558)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    // An early return here skips the rest of the chain, so the final registration
                    // call is never reached.
                    return;
                }
            }

            LicenseRegistrationStep02.Register(seed, key, context);
        }
    }
}
