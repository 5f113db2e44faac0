/*
 * Reduces the seed from pssbry by a table modulus and, unless the inner length test returns, hands
 * it on to pssbsa.efmbpj together with the unchanged license key and product.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbrz
    {
        internal static void fxnfjo(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(433);

            if (seed < (ulong)psscfa.kwbmit(70))
            {
                if (seed % (ulong)psscfa.kwbmit(434) < (ulong)psscfa.kwbmit(71))
                {
                    seed ^= (ulong)psscfa.kwbmit(435);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(436)).ToString(psscez.kwbmiq(11647)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11643)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            // The seed passed on is the reduced value, possibly XORed, not the one this method
            // received.
            pssbsa.efmbpj(seed, licenseKey, product);
        }
    }
}
