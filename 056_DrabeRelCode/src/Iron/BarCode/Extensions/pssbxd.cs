/*
 * A stage of the seed chain that forwards to pssbxe.qborih after its reduce, XOR and length steps,
 * unless the length step returns.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxd
    {
        internal static void gtsavr(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(987);
             if (seed < (ulong) (long)psscfa.kwbmit(988))
             {
                 // XOR is applied only on this branch, so the forwarded seed is either the reduced
                 // value or that value XORed with the constant.
                 if (seed % (ulong) (long)psscfa.kwbmit(544) < (ulong) (long)psscfa.kwbmit(64))
                 {
                     seed ^= (ulong) psscfa.kwbmit(989);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(359)).ToString(psscez.kwbmiq(16017)).GetHashCode();
                 
                 // This check depends on the seed only through the hash text; the license key
                 // plays no part in it.
                 if ((hashCode + psscez.kwbmiq(16012)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbxe.qborih(seed, licenseKey, product);
        }
    }
}
