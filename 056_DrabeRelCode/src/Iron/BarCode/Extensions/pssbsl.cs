/*
 * Stage after pssbsk: the seed is reduced, tested against a threshold, possibly XORed, and checked
 * by a length test that either returns or calls pssbsm.rhyuhu.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsl
    {
        internal static void epneyt(ulong seed, string licenseKey, pssbop product)
        {
            // A seed already smaller than this modulus passes through the step unchanged.
            seed %= (ulong)psscfa.kwbmit(487);

            if (seed < (ulong)psscfa.kwbmit(488))
            {
                if (seed % (ulong)psscfa.kwbmit(489) < (ulong)psscfa.kwbmit(3))
                {
                    seed ^= (ulong)psscfa.kwbmit(490);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(491)).ToString(psscez.kwbmiq(14025)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(14021)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsm.rhyuhu(seed, licenseKey, product);
        }
    }
}
