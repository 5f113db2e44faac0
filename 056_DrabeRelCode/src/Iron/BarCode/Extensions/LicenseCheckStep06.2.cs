/*
 * Sixth step of the chain, with the same shape as the others. When the seed is at or above the
 * bound, it skips all tests and goes straight to LicenseCheckStep07.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep06
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(770);

            if (seed < (ulong)lkfscc.gvpath(771))
            {
                if (seed % (ulong)lkfscc.gvpath(17) < (ulong)lkfscc.gvpath(71))
                {
                    seed ^= (ulong)lkfscc.gvpath(772);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(667)).ToString(lkfscb.gvpate(8147)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(8153)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    // The message and the return value are produced only on this early exit; later
                    // steps never see them.
                    message = string.Format(lkfscb.gvpate(8166), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep07.Check(seed, key, context, out message);
        }

    }

}
