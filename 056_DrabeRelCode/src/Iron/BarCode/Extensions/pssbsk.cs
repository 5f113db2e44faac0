/*
 * Continues the chain after pssbsj: reduces the seed by a table modulus, may XOR and may return,
 * and otherwise passes the seed, key and product on to pssbsl.epneyt.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsk
    {
        internal static void npvjvt(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(483);

            if (seed < (ulong)psscfa.kwbmit(484))
            {
                if (seed % (ulong)psscfa.kwbmit(28) < (ulong)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(485);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(486)).ToString(psscez.kwbmiq(12994)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(12578)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            // The license key and product pass through unchanged; only the seed is altered along
            // the chain.
            pssbsl.epneyt(seed, licenseKey, product);
        }
    }
}
