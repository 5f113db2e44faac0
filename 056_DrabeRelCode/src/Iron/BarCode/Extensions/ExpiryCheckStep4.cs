/*
 * Reduces the seed modulo 37954, may XOR it, returns false on a formatted text under three
 * characters, and otherwise passes the seed to ExpiryCheckStep5.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class ExpiryCheckStep4
    {
        internal static bool Check(ulong seed, string key, LicensedProduct product)
        {
            seed %= 37954UL;
            {
                if ((decimal)seed < 41m)
                {
                    // Below 41, seed % 261 equals the seed, so the XOR applies: 0 becomes 109734,
                    // and the text uses 109734 % 73631 = 36103.
                    if (seed % 261UL < 149UL)
                    {
                        seed = seed ^ 109734UL;
                    }
                    string text = (seed % 73631UL).ToString(LicensingStrings.Get(28051));
                    if ((text + LicensingStrings.Get(28049)).ToArray().Count() < 3)
                    {
                        return false;
                    }
                }
            }
            return ExpiryCheckStep5.Check(seed, key, product);
        }
    }
}
