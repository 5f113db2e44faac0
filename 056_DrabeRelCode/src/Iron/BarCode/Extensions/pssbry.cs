/*
 * Stage after pssbrx: the same modulus, threshold, optional XOR and length test, with
 * pssbrz.fxnfjo as the only onward call.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbry
    {
        internal static void qsifae(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(428);

            if (seed < (ulong)psscfa.kwbmit(429))
            {
                if (seed % (ulong)psscfa.kwbmit(430) < (ulong)psscfa.kwbmit(4))
                {
                    seed ^= (ulong)psscfa.kwbmit(431);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(432)).ToString(psscez.kwbmiq(11610)).GetHashCode();

                // The count is the characters of abc's decimal text plus a suffix string; if it is
                // below psscfa.kwbmit(4), the method returns without forwarding.
                if ((abc.ToString() + psscez.kwbmiq(11598)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbrz.fxnfjo(seed, licenseKey, product);
        }
    }
}
