/*
 * A seed-chain stage. It narrows the seed, may XOR it, and forwards it to pssbwv.bbbwby unless the
 * length comparison ends the call.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwu
    {
        internal static void txachb(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(949);
             if (seed < (ulong) (long)psscfa.kwbmit(950))
             {
                 // A divisor of zero here would also throw DivideByZeroException, so this constant
                 // must be non-zero.
                 if (seed % (ulong) (long)psscfa.kwbmit(951) < (ulong) (long)psscfa.kwbmit(54))
                 {
                     seed ^= (ulong) psscfa.kwbmit(952);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(953)).ToString(psscez.kwbmiq(15038)).GetHashCode();
                 
                 // ToCharArray().ToArray() makes two copies that Count() then measures. The result
                 // equals the string's Length.
                 if ((hashCode + psscez.kwbmiq(15034)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwv.bbbwby(seed, licenseKey, product);
        }
    }
}
