/*
 * First boolean stage. It reduces the seed, may XOR it, and formats the remainder as text. If the
 * text is short it returns a fixed boolean; otherwise it returns whatever pssbxj.ftmqob returns.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxi
    {
        internal static bool xwgxrp(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(999);
             // The seed converts implicitly to decimal for this comparison, so the bound is
             // compared as a decimal rather than cast to ulong.
             if (seed < (decimal) psscfa.kwbmit(579))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(556) < (ulong) (long)psscfa.kwbmit(618))
                 {
                     seed ^= (ulong) psscfa.kwbmit(1000);
                 }
                 
                 // Unlike the void chain, this stage measures the formatted remainder itself, not
                 // a hash, so its length is deterministic for a given seed.
                 string hashCode = (seed % (ulong) (long) psscfa.kwbmit(1001)).ToString(psscez.kwbmiq(13599));
                 
                 if ((hashCode + psscez.kwbmiq(13595)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     // The early result is true exactly when kwbmit(1) is non-zero; it does not
                     // depend on the seed or the license key.
                     return (long)psscfa.kwbmit(1) != 0;
                 }
             }
             
             return pssbxj.ftmqob(seed, licenseKey, product);
        }
    }
}
