using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxj
    {
        /// <summary>
        /// Second boolean stage. It repeats the decimal-bounded reduce, XOR and text-length test,
        /// then either returns a fixed result or returns pssbxk.jrtmrs's answer for the new seed.
        /// </summary>
        internal static bool ftmqob(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(1002);
             if (seed < (decimal) psscfa.kwbmit(1003))
             {
                 // The divisor comes from kwbmit(548) and the limit from kwbmit(185). Only seeds
                 // whose remainder falls below that limit are XORed.
                 if (seed % (ulong) (long)psscfa.kwbmit(548) < (ulong) (long)psscfa.kwbmit(185))
                 {
                     seed ^= (ulong) psscfa.kwbmit(1004);
                 }
                 
                 // The remainder is below the lookup value, so its printed width is bounded by
                 // that value's digit count under the given format.
                 string hashCode = (seed % (ulong) (long) psscfa.kwbmit(1005)).ToString(psscez.kwbmiq(13576));
                 
                 if ((hashCode + psscez.kwbmiq(13631)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return (long)psscfa.kwbmit(1) != 0;
                 }
             }
             
             // Whatever the later stages return becomes this method's result and, through pssbxi,
             // the result of pssbxh.madfnb.
             return pssbxk.jrtmrs(seed, licenseKey, product);
        }
    }
}
