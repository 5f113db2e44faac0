/*
 * Last of the repeated stages: reduces the seed from pssbst and, unless the length test returns,
 * calls pssbsv.bohcwn, which ends this chain.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsu
    {
        internal static void yjdlno(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(529);

            if (seed < (ulong)psscfa.kwbmit(530))
            {
                if (seed % (ulong)psscfa.kwbmit(531) < (ulong)psscfa.kwbmit(33))
                {
                    seed ^= (ulong)psscfa.kwbmit(532);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(533)).ToString(psscez.kwbmiq(14277)).GetHashCode();

                // If this does not return, pssbsv receives the seed in its reduced and possibly
                // XORed form.
                if ((abc.ToString() + psscez.kwbmiq(14273)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsv.bohcwn(seed, licenseKey, product);
        }
    }
}
