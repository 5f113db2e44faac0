/*
 * Fifteenth step, with the same structure as the others. It continues into LicenseCheckStep16 when
 * the seed is not below the bound or the length test fails.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep15
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(808);

            if (seed < (ulong)lkfscc.gvpath(809))
            {
                if (seed % (ulong)lkfscc.gvpath(810) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(811);
                }
                // Only the character count of the hash's text is used and the hash value itself is
                // discarded. For example, hash 12345 counts as five characters plus the suffix.
                var hash = (seed % (ulong)lkfscc.gvpath(493)).ToString(lkfscb.gvpate(4395)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(4400)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(4414), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep16.Check(seed, key, context, out message);
        }

    }

}
