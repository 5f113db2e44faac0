/*
 * Reduces the seed modulo 75955, may XOR it with a constant, returns false if a formatted text is
 * under three characters, and otherwise passes the seed to ExpiryCheckStep2.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class ExpiryCheckStep1
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product)
        {
            seed %= 75955UL;
            {
                if ((decimal)seed < 20m)
                {
                    // Below 20, seed % 171 is the seed itself, so the XOR applies: 0 becomes
                    // 41088.
                    if (seed % 171UL < 193UL)
                    {
                        seed = seed ^ 41088UL;
                    }
                    string text = (seed % 94970UL).ToString(LicensingStrings.Get(28113));
                    if ((text + LicensingStrings.Get(28119)).ToArray().Count() < 3)
                    {
                        return false;
                    }
                }
            }
            return ExpiryCheckStep2.Check(seed, key, product);
        }
    }
}
