/*
 * Reduces the seed modulo 30894, may XOR it, returns false on a formatted text under three
 * characters, and otherwise passes the seed to ExpiryCheckStep4.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class ExpiryCheckStep3
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product)
        {
            seed %= 30894UL;
            {
                if ((decimal)seed < 71m)
                {
                    // Below 71, seed % 209 equals the seed, so the XOR applies: 0 becomes 61905,
                    // which the 106390 modulus leaves as is.
                    if (seed % 209UL < 156UL)
                    {
                        seed = seed ^ 61905UL;
                    }
                    string text = (seed % 106390UL).ToString(LicensingStrings.Get(28047));
                    if ((text + LicensingStrings.Get(28045)).ToArray().Count() < 3)
                    {
                        return false;
                    }
                }
            }
            return ExpiryCheckStep4.Check(seed, key, product);
        }
    }
}
