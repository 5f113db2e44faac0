/*
 * Sixth registration step, with the same pattern as the others. It continues into
 * LicenseRegistrationStep07 when the seed is at or above the bound or the length test fails.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep06
    {
        internal static void Register(ulong seed, string key, lkfrld context)
        {
            // As in every step, a zero divisor would throw DivideByZeroException and stop
            // registration with an exception rather than a quiet return.
            seed %= (ulong)lkfscc.gvpath(838);

            if (seed < (ulong)lkfscc.gvpath(839))
            {
                if (seed % (ulong)lkfscc.gvpath(254) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(840);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(841)).ToString(lkfscb.gvpate(7294)).GetHashCode();
                var length = (hash.ToString() + lkfscb.gvpate(7298)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    return;
                }
            }

            LicenseRegistrationStep07.Register(seed, key, context);
        }
    }
}
