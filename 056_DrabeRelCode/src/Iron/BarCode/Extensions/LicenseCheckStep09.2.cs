/*
 * Ninth step. It reduces the seed and optionally XORs it. The printed length of a string hash then
 * decides between stopping with a message and calling LicenseCheckStep10.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep09
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(782);

            if (seed < (ulong)lkfscc.gvpath(783))
            {
                if (seed % (ulong)lkfscc.gvpath(784) < (ulong)lkfscc.gvpath(20))
                {
                    seed ^= (ulong)lkfscc.gvpath(785);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(786)).ToString(lkfscb.gvpate(7749)).GetHashCode();
                // The count includes the minus sign, so a negative hash is one character longer
                // than a positive hash with the same digits.
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(7753)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(7771), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep10.Check(seed, key, context, out message);
        }

    }

}
