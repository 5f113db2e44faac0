/*
 * Reduces the seed from pssbsq, may XOR it inside the threshold branch, and forwards it to
 * pssbss.alrojq unless the hashed-text length check returns first.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsr
    {
        internal static void nppstl(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(515);

            if (seed < (ulong)psscfa.kwbmit(516))
            {
                if (seed % (ulong)psscfa.kwbmit(517) < (ulong)psscfa.kwbmit(71))
                {
                    seed ^= (ulong)psscfa.kwbmit(518);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(519)).ToString(psscez.kwbmiq(13925)).GetHashCode();

                // An early return here ends the whole chain for this call, since nothing is sent
                // back to the caller.
                if ((abc.ToString() + psscez.kwbmiq(13842)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbss.alrojq(seed, licenseKey, product);
        }
    }
}
