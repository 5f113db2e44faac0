/*
 * Second registration step, shaped like the check steps but with no message or result. A failed
 * test forwards to LicenseRegistrationStep03, and a passed one just returns.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep02
    {
        internal static void Register(ulong seed, string key, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(824);

            if (seed < (ulong)lkfscc.gvpath(825))
            {
                if (seed % (ulong)lkfscc.gvpath(826) < (ulong)lkfscc.gvpath(72))
                {
                    seed ^= (ulong)lkfscc.gvpath(203);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(669)).ToString(lkfscb.gvpate(4564)).GetHashCode();
                // Plain + concatenation gives the same text as the string.Concat used in the check
                // steps.
                var length = (hash.ToString() + lkfscb.gvpate(4578)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    return;
                }
            }

            LicenseRegistrationStep03.Register(seed, key, context);
        }
    }
}
