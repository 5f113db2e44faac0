/*
 * Takes the seed from pssbsi through one more reduce-and-test step and forwards the result to
 * pssbsk.npvjvt unless the hashed-text length is below psscfa.kwbmit(4).
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsj
    {
        internal static void okvgwj(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(478);

            if (seed < (ulong)psscfa.kwbmit(479))
            {
                // The XOR runs before the hash below, so it changes both the hashed value and the
                // seed forwarded.
                if (seed % (ulong)psscfa.kwbmit(480) < (ulong)psscfa.kwbmit(4))
                {
                    seed ^= (ulong)psscfa.kwbmit(481);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(482)).ToString(psscez.kwbmiq(11552)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(13003)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsk.npvjvt(seed, licenseKey, product);
        }
    }
}
