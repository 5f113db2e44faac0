/*
 * Eleventh step: a modulus, a conditional XOR and a hash-length test. An early exit returns a
 * message built from the seed; otherwise LicenseCheckStep12 receives the altered seed.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep11
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            // A negative int from gvpath would wrap to a very large ulong when cast. The modulus
            // would then leave small seeds unchanged.
            seed %= (ulong)lkfscc.gvpath(791);

            if (seed < (ulong)lkfscc.gvpath(792))
            {
                if (seed % (ulong)lkfscc.gvpath(551) < (ulong)lkfscc.gvpath(72))
                {
                    seed ^= (ulong)lkfscc.gvpath(793);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(562)).ToString(lkfscb.gvpate(7821)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(7832)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(7850), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep12.Check(seed, key, context, out message);
        }

    }

}
