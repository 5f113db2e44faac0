/*
 * Folds and maybe XORs the seed, then length-checks a hash-derived string. The chain proceeds to
 * pssbwr.jwhoyx only if that check does not return.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwq
    {
        internal static void brkeld(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(933);
             if (seed < (ulong) (long)psscfa.kwbmit(934))
             {
                 // The divisor here is shared with pssbwn's XOR test, though each stage applies it
                 // to a different seed.
                 if (seed % (ulong) (long)psscfa.kwbmit(923) < (ulong) (long)psscfa.kwbmit(64))
                 {
                     seed ^= (ulong) psscfa.kwbmit(935);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(855)).ToString(psscez.kwbmiq(13597)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(13574)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // licenseKey and product reach this call exactly as they arrived; only the seed
             // differs.
             pssbwr.jwhoyx(seed, licenseKey, product);
        }
    }
}
