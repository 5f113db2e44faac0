/*
 * Applies the shared reduce, XOR and length steps to the seed. It then passes the seed to
 * pssbww.qfuokf unless the early return is taken.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwv
    {
        internal static void bbbwby(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(954);
             // The bound and the modulus come from separate lookups. If the bound exceeds every
             // possible remainder, this branch is always entered.
             if (seed < (ulong) (long)psscfa.kwbmit(401))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(955) < (ulong) (long)psscfa.kwbmit(2))
                 {
                     seed ^= (ulong) psscfa.kwbmit(956);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(243)).ToString(psscez.kwbmiq(15008)).GetHashCode();
                 
                 // Returning here skips pssbww and every stage after it, including the final key
                 // step in pssbxg.
                 if ((hashCode + psscez.kwbmiq(14940)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbww.qfuokf(seed, licenseKey, product);
        }
    }
}
