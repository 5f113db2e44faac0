/*
 * Stage between pssbsh and pssbsj: modulus, threshold check and optional XOR shape the seed, and
 * the length test decides between returning and calling pssbsj.okvgwj.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsi
    {
        internal static void cvjxfs(ulong seed, string licenseKey, pssbop product)
        {
            // After this step the seed is below the table modulus, so the threshold test compares
            // only that remainder.
            seed %= (ulong)psscfa.kwbmit(473);

            if (seed < (ulong)psscfa.kwbmit(474))
            {
                if (seed % (ulong)psscfa.kwbmit(475) < (ulong)psscfa.kwbmit(33))
                {
                    seed ^= (ulong)psscfa.kwbmit(476);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(477)).ToString(psscez.kwbmiq(11520)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11562)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsj.okvgwj(seed, licenseKey, product);
        }
    }
}
