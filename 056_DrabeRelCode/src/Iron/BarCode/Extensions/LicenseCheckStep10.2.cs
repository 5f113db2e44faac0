/*
 * Tenth step of the chain, with the same pattern as the rest. It forwards to LicenseCheckStep11
 * whenever the seed is not below the bound or the length test fails.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep10
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(787);

            if (seed < (ulong)lkfscc.gvpath(788))
            {
                if (seed % (ulong)lkfscc.gvpath(789) < (ulong)lkfscc.gvpath(10))
                {
                    seed ^= (ulong)lkfscc.gvpath(790);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(101)).ToString(lkfscb.gvpate(7784)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(7788)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    // The seed placed in the message is the value after reduction and any XOR, not
                    // the value the caller passed in.
                    message = string.Format(lkfscb.gvpate(7806), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep11.Check(seed, key, context, out message);
        }

    }

}
