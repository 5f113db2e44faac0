/*
 * Stage after pssbse: the seed is taken modulo a table value, checked inside a threshold branch
 * that may XOR it or return, and otherwise goes on to pssbsg.honwaw.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsf
    {
        internal static void wgqbbb(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(461);

            if (seed < (ulong)psscfa.kwbmit(462))
            {
                if (seed % (ulong)psscfa.kwbmit(463) < (ulong)psscfa.kwbmit(2))
                {
                    seed ^= (ulong)psscfa.kwbmit(464);
                }

                // The remainder is formatted with a table string, then hashed; the int hash is
                // turned back into text below.
                int abc = (seed % (ulong)psscfa.kwbmit(116)).ToString(psscez.kwbmiq(11629)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11625)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsg.honwaw(seed, licenseKey, product);
        }
    }
}
