/*
 * Second boolean stage after pssbsx: reduces the seed, may XOR it, and returns either a
 * table-derived flag or whatever pssbsy's successor pssbsz.ngxhdr returns.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsy
    {
        internal static bool bniwdf(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(539);

            if (seed < new decimal(psscfa.kwbmit(38)))
            {
                if (seed % (ulong)psscfa.kwbmit(101) < (ulong)psscfa.kwbmit(540)) { seed ^= (ulong)psscfa.kwbmit(541); }

                string abc = (seed % (ulong)psscfa.kwbmit(542)).ToString(psscez.kwbmiq(14248));

                // The early result is true exactly when psscfa.kwbmit(1) is non-zero.
                if ((abc + psscez.kwbmiq(14244)).ToCharArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }

            return pssbsz.ngxhdr(seed, licenseKey, product);
        }
    }
}
