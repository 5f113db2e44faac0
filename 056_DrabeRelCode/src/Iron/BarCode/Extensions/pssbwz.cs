/*
 * Folds and perhaps XORs the seed, then continues to pssbxa.dpulec unless a short hash-derived
 * string returns first.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwz
    {
        internal static void jaflxq(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(970);
             if (seed < (ulong) (long)psscfa.kwbmit(971))
             {
                 // This divisor is used only here among the shown stages; the limit from
                 // kwbmit(74) also appears in pssbwo.
                 if (seed % (ulong) (long)psscfa.kwbmit(351) < (ulong) (long)psscfa.kwbmit(74))
                 {
                     seed ^= (ulong) psscfa.kwbmit(972);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(973)).ToString(psscez.kwbmiq(14891)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(14887)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // All three arguments go to the next stage, so any change to this signature must be
             // matched along the whole chain.
             pssbxa.dpulec(seed, licenseKey, product);
        }
    }
}
