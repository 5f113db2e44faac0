/*
 * Runs one stage of a chained check: the seed is reduced by a modulus from psscfa.kwbmit, tested
 * against more table values, and either ends the chain here or goes on to pssbrw.gnqtje.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbrv
    {
        internal static void fekamg(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(414);

            if (seed < (ulong)psscfa.kwbmit(415))
            {
                if (seed % (ulong)psscfa.kwbmit(416) < (ulong)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(417);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(418)).ToString(psscez.kwbmiq(11676)).GetHashCode();

                // Returning here stops the chain, so pssbrw and every stage it calls are skipped.
                if ((abc.ToString() + psscez.kwbmiq(11672)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbrw.gnqtje(seed, licenseKey, product);
        }
    }
}
