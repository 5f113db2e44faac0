/*
 * Applies the shared pattern to the seed from pssbrz, with its own table indexes: modulus,
 * threshold, conditional XOR, then a length test that can end the chain before pssbsb.cwxjtg.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsa
    {
        internal static void efmbpj(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(437);

            // Values at or above this threshold skip the whole block and are forwarded without the
            // XOR.
            if (seed < (ulong)psscfa.kwbmit(438))
            {
                if (seed % (ulong)psscfa.kwbmit(439) < (ulong)psscfa.kwbmit(64))
                {
                    seed ^= (ulong)psscfa.kwbmit(440);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(441)).ToString(psscez.kwbmiq(11627)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11616)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsb.cwxjtg(seed, licenseKey, product);
        }
    }
}
