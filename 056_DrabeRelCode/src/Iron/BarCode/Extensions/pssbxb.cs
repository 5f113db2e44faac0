/*
 * Reduces and conditionally XORs the seed, checks the length of a hash-based string, and calls
 * pssbxc.xacmwg when that check does not return.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxb
    {
        internal static void ssbkir(ulong seed, string licenseKey, pssbop product)
        {
             // Unsigned arithmetic throughout means no negative intermediate values arise from the
             // modulo itself.
             seed %= (ulong) (long)psscfa.kwbmit(978);
             if (seed < (ulong) (long)psscfa.kwbmit(979))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(980) < (ulong) (long)psscfa.kwbmit(71))
                 {
                     seed ^= (ulong) psscfa.kwbmit(981);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(709)).ToString(psscez.kwbmiq(14641)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(14639)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // Reached whenever the bound test fails or the derived text meets the required
             // length.
             pssbxc.xacmwg(seed, licenseKey, product);
        }
    }
}
