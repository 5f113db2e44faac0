/*
 * Transforms the seed through the same three steps as the neighbouring stages and passes it to
 * pssbwk.vgmxnr if the length test does not end the call.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwj
    {
        internal static void ldqcly(ulong seed, string licenseKey, pssbop product)
        {
             // A (long)-then-(ulong) cast leaves non-negative values unchanged. A negative value
             // would wrap to a very large unsigned modulus.
             seed %= (ulong) (long)psscfa.kwbmit(903);
             if (seed < (ulong) (long)psscfa.kwbmit(904))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(905) < (ulong) (long)psscfa.kwbmit(2))
                 {
                     seed ^= (ulong) psscfa.kwbmit(906);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(907)).ToString(psscez.kwbmiq(13723)).GetHashCode();
                 
                 // The hash may be negative, so its text can include a leading minus sign, which
                 // counts toward the length.
                 if ((hashCode + psscez.kwbmiq(13719)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwk.vgmxnr(seed, licenseKey, product);
        }
    }
}
