/*
 * One more stage of the chain: modulus, threshold test, optional XOR and length check, then
 * pssbse.moicjz receives the seed, the key and the product as they stand.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsd
    {
        internal static void cffjdt(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(451);

            if (seed < (ulong)psscfa.kwbmit(452))
            {
                if (seed % (ulong)psscfa.kwbmit(453) < (ulong)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(454);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(455)).ToString(psscez.kwbmiq(11600)).GetHashCode();

                // If this returns, pssbse and all later stages do not run for this call.
                if ((abc.ToString() + psscez.kwbmiq(11591)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbse.moicjz(seed, licenseKey, product);
        }
    }
}
