/*
 * Third license stage, shaped like the others: reduces the seed by its own modulus, checks only
 * small remainders, and passes the seed on to stage four.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseGateStage3
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product, out string message)
        {
            // 19100 % 26891 is 19100, which is above 7462, so stage four receives 19100 unchanged.
            seed %= 26891;
            if (seed < 7462)
            {
                if (seed % 1138 < 9)
                {
                    seed ^= 4515;
                }
                int hash = (seed % 970).ToString("0000000000000000000").GetHashCode();
                int length = ((hash).ToString() + "34600").ToArray().Count();

                if (length < 3)
                {
                    message = string.Format("Version mismatch (6) Please contact support. {0}", seed);
                    return false;
                }
            }
            return LicenseGateStage4.Check(seed, key, product, out message);
        }
    }
}
