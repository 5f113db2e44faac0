/*
 * Passes the seed from pssbsg through the same reduce, test and XOR steps, ending either in an
 * early return or in a call to pssbsi.cvjxfs with the key and product.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsh
    {
        internal static void pdcbvp(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(469);

            if (seed < (ulong)psscfa.kwbmit(470))
            {
                if (seed % (ulong)psscfa.kwbmit(471) < (ulong)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(472);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(163)).ToString(psscez.kwbmiq(11536)).GetHashCode();

                // The suffix string adds to the length, so the early return depends on both the
                // hash text and that suffix.
                if ((abc.ToString() + psscez.kwbmiq(11527)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsi.cvjxfs(seed, licenseKey, product);
        }
    }
}
