/*
 * Reduces the seed from pssbsy by a table modulus, compares it with a decimal threshold, and
 * either returns the table flag early or returns pssbta.tuiowy's result.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsz
    {
        internal static bool ngxhdr(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(543);

            // The ulong seed is converted to decimal for this comparison; the test still holds
            // only when the seed is below the table value.
            if (seed < new decimal(psscfa.kwbmit(544)))
            {
                if (seed % (ulong)psscfa.kwbmit(97) < (ulong)psscfa.kwbmit(13)) { seed ^= (ulong)psscfa.kwbmit(545); }

                string abc = (seed % (ulong)psscfa.kwbmit(546)).ToString(psscez.kwbmiq(14154));

                if ((abc + psscez.kwbmiq(14201)).ToCharArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }

            return pssbta.tuiowy(seed, licenseKey, product);
        }
    }
}
