/*
 * Thirteenth step. The seed is reduced, possibly XORed and tested through the printed length of a
 * hash. If the test fails, the seed is forwarded to LicenseCheckStep14.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep13
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(799);

            // Seeds at or above this bound pass straight through.
            if (seed < (ulong)lkfscc.gvpath(800))
            {
                if (seed % (ulong)lkfscc.gvpath(801) < (ulong)lkfscc.gvpath(2))
                {
                    seed ^= (ulong)lkfscc.gvpath(802);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(803)).ToString(lkfscb.gvpate(7905)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(7909)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    // On early exit the formatted seed becomes the message, and the boolean comes
                    // from comparing lkfscc.gvpath(1) with zero.
                    message = string.Format(lkfscb.gvpate(7927), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep14.Check(seed, key, context, out message);
        }

    }

}
