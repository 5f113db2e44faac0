/*
 * Last of the seventeen steps. After the usual modulus, conditional XOR and hash-length test, it
 * hands the seed, key and context to LicenseCheckFinal, which adds a time-based offset.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep17
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(815);

            if (seed < (ulong)lkfscc.gvpath(816))
            {
                if (seed % (ulong)lkfscc.gvpath(817) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(818);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(27)).ToString(lkfscb.gvpate(4475)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(4480)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(4489), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            // key and context pass through every step unchanged; only seed has been transformed by
            // the time it gets here.
            return LicenseCheckFinal.Check(seed, key, context, out message);
        }

    }

}
