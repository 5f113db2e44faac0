/*
 * Third chained step. The seed is reduced modulo a divisor. If it falls below a bound, a
 * hash-length test may end the chain early with a message and a result; otherwise the reduced seed
 * goes to LicenseCheckStep04.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep03
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(756);

            if (seed < (ulong)lkfscc.gvpath(757))
            {
                if (seed % (ulong)lkfscc.gvpath(758) < (ulong)lkfscc.gvpath(71))
                {
                    seed ^= (ulong)lkfscc.gvpath(759);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(760)).ToString(lkfscb.gvpate(8034)).GetHashCode();
                // An int prints as 1 to 11 characters, for example -42 as three, so the length is
                // that count plus the length of the suffix.
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(8043)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(8050), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep04.Check(seed, key, context, out message);
        }

    }

}
