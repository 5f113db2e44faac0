/*
 * Fourth registration step: the same reduce, maybe-XOR and length test. It forwards the seed to
 * LicenseRegistrationStep05 unless it stops here.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep04
    {
        internal static void Register(ulong seed, string key, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(830);

            if (seed < (ulong)lkfscc.gvpath(831))
            {
                if (seed % (ulong)lkfscc.gvpath(832) < (ulong)lkfscc.gvpath(4))
                {
                    seed ^= (ulong)lkfscc.gvpath(833);
                }
                // The hash text plus the suffix is counted and compared strictly with the
                // threshold. For example, hash -7 gives two characters plus the length of the
                // suffix.
                var hash = (seed % (ulong)lkfscc.gvpath(291)).ToString(lkfscb.gvpate(4601)).GetHashCode();
                var length = (hash.ToString() + lkfscb.gvpate(4102)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    return;
                }
            }

            LicenseRegistrationStep05.Register(seed, key, context);
        }
    }
}
