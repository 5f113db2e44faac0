/*
 * Eighth step: the same reduce, maybe-XOR and hash-length test, ending with a message built from
 * the seed or passing on to LicenseCheckStep09.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep08
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(778);

            if (seed < (ulong)lkfscc.gvpath(779))
            {
                // The XOR fires only when the seed's remainder by a second divisor is below a
                // threshold, for example remainder 1 under threshold 2.
                if (seed % (ulong)lkfscc.gvpath(780) < (ulong)lkfscc.gvpath(72))
                {
                    seed ^= (ulong)lkfscc.gvpath(535);
                }
                // The remainder is formatted and hashed, and after that only the number of
                // characters in the printed hash matters.
                var hash = (seed % (ulong)lkfscc.gvpath(781)).ToString(lkfscb.gvpate(7709)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(7722)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(7731), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep09.Check(seed, key, context, out message);
        }

    }

}
