/*
 * Repeats the chain step for the seed from pssbsf: reduce, test the threshold, maybe XOR, test the
 * length of the hashed text, and call pssbsh.pdcbvp if no early return occurs.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsg
    {
        internal static void honwaw(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(465);

            if (seed < (ulong)psscfa.kwbmit(466))
            {
                // This divisor index is the same one pssbse uses, but the comparison value
                // differs.
                if (seed % (ulong)psscfa.kwbmit(458) < (ulong)psscfa.kwbmit(2))
                {
                    seed ^= (ulong)psscfa.kwbmit(467);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(468)).ToString(psscez.kwbmiq(11618)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11545)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsh.pdcbvp(seed, licenseKey, product);
        }
    }
}
