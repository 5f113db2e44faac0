/*
 * Third stage of the same chain: the seed from pssbrw is taken modulo a table value, checked
 * against thresholds, and either the method returns or pssbry.qsifae gets the reduced seed.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbrx
    {
        internal static void uaavfx(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(423);

            if (seed < (ulong)psscfa.kwbmit(424))
            {
                if (seed % (ulong)psscfa.kwbmit(425) < (ulong)psscfa.kwbmit(54))
                {
                    seed ^= (ulong)psscfa.kwbmit(426);
                }

                // abc is the hash code of the remainder formatted with a table string, and only
                // its decimal text length matters below.
                int abc = (seed % (ulong)psscfa.kwbmit(427)).ToString(psscez.kwbmiq(11693)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11683)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbry.qsifae(seed, licenseKey, product);
        }
    }
}
