/*
 * A seed-mixing stage in a chain of static calls. It reduces the seed, may XOR it, and then either
 * ends the chain or passes the seed, license key and product on to pssbwg.crlaui.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwf
    {
        internal static void udonwz(ulong seed, string licenseKey, pssbop product)
        {
             // Unsigned modulo keeps the seed below the modulus; with a modulus of 10, a seed of
             // 23 becomes 3. A zero modulus would throw DivideByZeroException.
             seed %= (ulong) (long)psscfa.kwbmit(885);
             if (seed < (ulong) (long)psscfa.kwbmit(886))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(887) < (ulong) (long)psscfa.kwbmit(55))
                 {
                     seed ^= (ulong) psscfa.kwbmit(888);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(785)).ToString(psscez.kwbmiq(13787)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(13783)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // A seed that is at or above the bound always reaches this call.
             pssbwg.crlaui(seed, licenseKey, product);
        }
    }
}
