/*
 * Fourth license stage, shaped like the others: reduces the seed by its own modulus, checks only
 * small remainders, and passes the seed on to stage five.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseGateStage4
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product, out string message)
        {
            // 19100 % 64818 is 19100, which is not below 5717, so stage five is called with 19100.
            seed %= 64818;
            if (seed < 5717)
            {
                if (seed % 31 < 7)
                {
                    seed ^= 10589;
                }
                int hash = (seed % 301).ToString("0000000000000000000").GetHashCode();
                int length = ((hash).ToString() + "34555").ToArray().Count();

                if (length < 3)
                {
                    message = string.Format("Version mismatch (7) Please contact support. {0}", seed);
                    return false;
                }
            }
            return LicenseGateStage5.Check(seed, key, product, out message);
        }
    }
}
