/*
 * Stage between pssbsa and pssbsc: the seed is cut down modulo a table value, may be XORed inside
 * the threshold branch, and is forwarded to pssbsc.rimvub unless the length test returns.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsb
    {
        internal static void cwxjtg(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(442);

            if (seed < (ulong)psscfa.kwbmit(443))
            {
                if (seed % (ulong)psscfa.kwbmit(444) < (ulong)psscfa.kwbmit(72))
                {
                    seed ^= (ulong)psscfa.kwbmit(445);
                }

                // The hash is computed from the formatted remainder, not from the seed itself.
                int abc = (seed % (ulong)psscfa.kwbmit(446)).ToString(psscez.kwbmiq(11538)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11534)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsc.rimvub(seed, licenseKey, product);
        }
    }
}
