/*
 * Stage after pssbss: the seed is reduced by a table modulus, tested and maybe XORed, then
 * forwarded to pssbsu.yjdlno unless the length test returns.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbst
    {
        internal static void ioudml(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(525);

            if (seed < (ulong)psscfa.kwbmit(526))
            {
                if (seed % (ulong)psscfa.kwbmit(527) < (ulong)psscfa.kwbmit(4))
                {
                    seed ^= (ulong)psscfa.kwbmit(528);
                }

                // This remainder divisor is the same table entry pssbsc uses for its hash step.
                int abc = (seed % (ulong)psscfa.kwbmit(450)).ToString(psscez.kwbmiq(14303)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(14284)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsu.yjdlno(seed, licenseKey, product);
        }
    }
}
