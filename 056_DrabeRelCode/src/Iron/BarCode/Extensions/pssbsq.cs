/*
 * Stage after pssbsp: same modulus, threshold, optional XOR and length test as the stages before
 * it, with pssbsr.nppstl as the next call.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsq
    {
        internal static void wqoeoe(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(510);

            if (seed < (ulong)psscfa.kwbmit(511))
            {
                if (seed % (ulong)psscfa.kwbmit(512) < (ulong)psscfa.kwbmit(3))
                {
                    // XORing after the modulus can give a seed larger than the modulus, and that
                    // value is what pssbsr receives.
                    seed ^= (ulong)psscfa.kwbmit(513);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(514)).ToString(psscez.kwbmiq(13941)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(13932)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsr.nppstl(seed, licenseKey, product);
        }
    }
}
