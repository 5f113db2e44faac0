/*
 * Seventh step. A modulus, a conditional XOR and a hash-length test decide whether the chain stops
 * here with a message or continues into LicenseCheckStep08 with the altered seed.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep07
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(773);

            // Seeds at or above this bound skip the test. For example, with divisor 10 and bound
            // 4, remainders 4 to 9 go straight on.
            if (seed < (ulong)lkfscc.gvpath(774))
            {
                if (seed % (ulong)lkfscc.gvpath(775) < (ulong)lkfscc.gvpath(34))
                {
                    seed ^= (ulong)lkfscc.gvpath(776);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(777)).ToString(lkfscb.gvpate(8185)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(8189)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(7695), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep08.Check(seed, key, context, out message);
        }

    }

}
