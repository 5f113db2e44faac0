/*
 * Reduces the seed modulo 2412, may XOR it, returns false on a formatted text under three
 * characters, and otherwise passes the seed to ExpiryCheckStep6.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class ExpiryCheckStep5
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product)
        {
            seed %= 2412UL;
            {
                if ((decimal)seed < 89m)
                {
                    // Below 89, seed % 204 equals the seed, so the XOR applies: 0 becomes 35295; a
                    // seed of 10194 reduces to 546 and skips this block.
                    if (seed % 204UL < 110UL)
                    {
                        seed = seed ^ 35295UL;
                    }
                    string text = (seed % 74525UL).ToString(LicensingStrings.Get(28070));
                    if ((text + LicensingStrings.Get(28068)).ToArray().Count() < 3)
                    {
                        return false;
                    }
                }
            }
            return ExpiryCheckStep6.Check(seed, key, product);
        }
    }
}
