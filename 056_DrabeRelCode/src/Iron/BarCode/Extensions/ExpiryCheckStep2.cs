/*
 * Reduces the seed modulo 84938, may XOR it, returns false if a formatted text is under three
 * characters, and otherwise hands the seed to ExpiryCheckStep3.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class ExpiryCheckStep2
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product)
        {
            seed %= 84938UL;
            {
                if ((decimal)seed < 56m)
                {
                    // Below 56, seed % 139 equals the seed, so the XOR applies: 3 becomes 87019.
                    if (seed % 139UL < 145UL)
                    {
                        seed = seed ^ 87016UL;
                    }
                    string text = (seed % 99045UL).ToString(LicensingStrings.Get(28132));
                    if ((text + LicensingStrings.Get(28154)).ToArray().Count() < 3)
                    {
                        return false;
                    }
                }
            }
            return ExpiryCheckStep3.Check(seed, key, product);
        }
    }
}
