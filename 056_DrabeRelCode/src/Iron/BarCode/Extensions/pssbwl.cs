/*
 * Reduces and conditionally XORs the seed, measures a string derived from its hash, and forwards
 * everything to pssbwm.kkbbsf when that measurement does not end the call.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwl
    {
        internal static void patjhm(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(913);
             // This comparison gates the XOR and the length test together. A seed at or above the
             // bound reaches the forward call unchanged apart from the modulo.
             if (seed < (ulong) (long)psscfa.kwbmit(914))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(915) < (ulong) (long)psscfa.kwbmit(55))
                 {
                     seed ^= (ulong) psscfa.kwbmit(916);
                 }
                 
                 // The format string returned by psscez.kwbmiq controls how the remainder is
                 // printed before hashing.
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(802)).ToString(psscez.kwbmiq(13751)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(13742)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwm.kkbbsf(seed, licenseKey, product);
        }
    }
}
