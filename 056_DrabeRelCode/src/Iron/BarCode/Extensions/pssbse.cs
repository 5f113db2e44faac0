/*
 * Takes the seed from pssbsd, reduces it by a table modulus and, when the hashed-text length test
 * does not return first, calls pssbsf.wgqbbb with the reduced seed.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbse
    {
        internal static void moicjz(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(456);

            if (seed < (ulong)psscfa.kwbmit(457))
            {
                // Only seeds whose remainder here falls below the second table value are XORed
                // before forwarding.
                if (seed % (ulong)psscfa.kwbmit(458) < (ulong)psscfa.kwbmit(33))
                {
                    seed ^= (ulong)psscfa.kwbmit(459);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(460)).ToString(psscez.kwbmiq(11645)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11636)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsf.wgqbbb(seed, licenseKey, product);
        }
    }
}
