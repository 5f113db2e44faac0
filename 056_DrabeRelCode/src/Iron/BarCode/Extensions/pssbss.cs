/*
 * Passes the seed from pssbsr through one more reduce-and-test step, forwarding to pssbst.ioudml
 * with the unchanged license key and product when no early return occurs.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbss
    {
        internal static void alrojq(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(520);

            if (seed < (ulong)psscfa.kwbmit(521))
            {
                // The inner modulus and the comparison value are separate table entries from the
                // outer modulus.
                if (seed % (ulong)psscfa.kwbmit(522) < (ulong)psscfa.kwbmit(3))
                {
                    seed ^= (ulong)psscfa.kwbmit(523);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(524)).ToString(psscez.kwbmiq(13833)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(13869)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbst.ioudml(seed, licenseKey, product);
        }
    }
}
