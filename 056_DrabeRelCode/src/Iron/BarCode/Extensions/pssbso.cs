/*
 * One further stage of the chain: the seed from pssbsn is cut down, checked and maybe XORed, then
 * either the method returns or pssbsp.uyiopg receives it.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbso
    {
        internal static void wkagpo(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(501);

            if (seed < (ulong)psscfa.kwbmit(502))
            {
                // The remainder is compared with a second table value; only smaller remainders
                // trigger the XOR below.
                if (seed % (ulong)psscfa.kwbmit(503) < (ulong)psscfa.kwbmit(54))
                {
                    seed ^= (ulong)psscfa.kwbmit(504);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(234)).ToString(psscez.kwbmiq(13984)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(13911)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsp.uyiopg(seed, licenseKey, product);
        }
    }
}
