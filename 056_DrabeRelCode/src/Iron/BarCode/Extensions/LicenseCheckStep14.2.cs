/*
 * Fourteenth step: a modulus, a conditional XOR and a hash-length test. It stops with a message
 * built from the seed or passes the altered seed to LicenseCheckStep15.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep14
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(804);

            if (seed < (ulong)lkfscc.gvpath(805))
            {
                // The XOR is applied before hashing, so it changes both the hashed text and the
                // seed that every later step receives.
                if (seed % (ulong)lkfscc.gvpath(806) < (ulong)lkfscc.gvpath(4))
                {
                    seed ^= (ulong)lkfscc.gvpath(807);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(31)).ToString(lkfscb.gvpate(4362)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(4371)).ToArray().Count();
                // The comparison is strict: a length equal to the threshold continues the chain.
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(4376), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep15.Check(seed, key, context, out message);
        }

    }

}
