/*
 * Second of seventeen chained steps, shaped like the others. The seed is cut down by a modulus and
 * optionally XORed. A hash-length test then either ends the chain with a message built from the
 * seed or forwards to LicenseCheckStep03.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep02
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(753);

            if (seed < (ulong)lkfscc.gvpath(754))
            {
                // Only seeds below the bound get here. For example, seed 7 with a divisor of 5
                // gives remainder 2, which is then compared with the threshold.
                if (seed % (ulong)lkfscc.gvpath(91) < (ulong)lkfscc.gvpath(74))
                {
                    seed ^= (ulong)lkfscc.gvpath(755);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(687)).ToString(lkfscb.gvpate(7999)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(8004)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(8013), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep03.Check(seed, key, context, out message);
        }

    }

}
