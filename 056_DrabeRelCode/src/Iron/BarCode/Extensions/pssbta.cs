/*
 * Boolean stage after pssbsz: the seed is reduced, maybe XORed inside the threshold branch, and
 * the method returns psscfa.kwbmit(1) != 0 on a short remainder text or otherwise returns
 * pssbtb.fumxhk's result.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbta
    {
        internal static bool tuiowy(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(547);

            if (seed < new decimal(psscfa.kwbmit(548)))
            {
                // The XOR changes the seed before both the length test and the call to pssbtb.
                if (seed % (ulong)psscfa.kwbmit(403) < (ulong)psscfa.kwbmit(549)) { seed ^= (ulong)psscfa.kwbmit(550); }

                string abc = (seed % (ulong)psscfa.kwbmit(551)).ToString(psscez.kwbmiq(14182));

                if ((abc + psscez.kwbmiq(14178)).ToCharArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }

            return pssbtb.fumxhk(seed, licenseKey, product);
        }
    }
}
