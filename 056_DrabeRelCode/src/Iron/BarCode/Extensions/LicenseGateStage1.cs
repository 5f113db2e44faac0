/*
 * First of the chained license stages: reduces the seed modulo a constant, runs a further check
 * only when the result is small, and otherwise hands the reduced seed to the next stage.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseGateStage1
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product, out string message)
        {
            // With LicenseGate's seed, 1445810396 % 39322 is 19100, which is not below 11470, so
            // the inner block is skipped.
            seed %= 39322;
            if (seed < 11470)
            {
                if (seed % 865 < 5)
                {
                    seed ^= 10073;
                }
                int hash = (seed % 530).ToString("0000000000000000000").GetHashCode();
                int length = ((hash).ToString() + "34843").ToArray().Count();

                if (length < 3)
                {
                    message = string.Format("Version mismatch (4) Please contact support. {0}", seed);
                    return false;
                }
            }
            return LicenseGateStage2.Check(seed, key, product, out message);
        }
    }
}
