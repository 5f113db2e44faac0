/*
 * Follows pssbrv: reduces the incoming seed modulo a table value and, unless the length test
 * returns first, passes the result with the same key and product to pssbrx.uaavfx.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbrw
    {
        internal static void gnqtje(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(419);

            if (seed < (ulong)psscfa.kwbmit(420))
            {
                if (seed % (ulong)psscfa.kwbmit(421) < (ulong)psscfa.kwbmit(72))
                {
                    // The XOR happens only inside the below-threshold branch, so later stages see
                    // a flipped seed only in that case.
                    seed ^= (ulong)psscfa.kwbmit(422);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(180)).ToString(psscez.kwbmiq(11711)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11702)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbrx.uaavfx(seed, licenseKey, product);
        }
    }
}
