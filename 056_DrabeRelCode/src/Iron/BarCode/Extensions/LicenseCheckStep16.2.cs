/*
 * Sixteenth step. It reduces the seed and may XOR it. It then either exits with a message built
 * from the seed or continues into LicenseCheckStep17.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep16
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            // After this line the seed lies between zero and one less than the divisor. For
            // example, seed 25 with divisor 7 becomes 4.
            seed %= (ulong)lkfscc.gvpath(812);

            if (seed < (ulong)lkfscc.gvpath(813))
            {
                if (seed % (ulong)lkfscc.gvpath(370) < (ulong)lkfscc.gvpath(2))
                {
                    seed ^= (ulong)lkfscc.gvpath(814);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(375)).ToString(lkfscb.gvpate(4438)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(4442)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(4452), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep17.Check(seed, key, context, out message);
        }

    }

}
