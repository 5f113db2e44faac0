/*
 * Fourth step of the chain, with the same pattern as its neighbours. It forwards the reduced and
 * possibly XORed seed to LicenseCheckStep05 unless the length test ends the chain here.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep04
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            // A zero divisor here would throw DivideByZeroException. After this line the seed is
            // below the divisor, though the XOR below can push it higher again.
            seed %= (ulong)lkfscc.gvpath(761);

            if (seed < (ulong)lkfscc.gvpath(759))
            {
                if (seed % (ulong)lkfscc.gvpath(762) < (ulong)lkfscc.gvpath(72))
                {
                    seed ^= (ulong)lkfscc.gvpath(763);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(764)).ToString(lkfscb.gvpate(8065)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(8078)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(8086), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep05.Check(seed, key, context, out message);
        }

    }

}
