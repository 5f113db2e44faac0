using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxk
    {
        /// <summary>
        /// Third boolean stage. It folds the seed, may XOR it, and length-tests the formatted
        /// remainder. A short result returns the fixed value; otherwise the call passes to
        /// pssbxl.uktbdy and returns its answer.
        /// </summary>
        internal static bool jrtmrs(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(1006);
             // A seed at or above the bound skips the formatting and the fixed return, so its
             // result always comes from the next stage.
             if (seed < (decimal) psscfa.kwbmit(1007))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(866) < (ulong) (long)psscfa.kwbmit(804))
                 {
                     seed ^= (ulong) psscfa.kwbmit(1008);
                 }
                 
                 string hashCode = (seed % (ulong) (long) psscfa.kwbmit(1009)).ToString(psscez.kwbmiq(13610));
                 
                 // With a fixed seed from pssbxh and no time input in this chain, the result of
                 // this comparison is the same on every call.
                 if ((hashCode + psscez.kwbmiq(13601)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return (long)psscfa.kwbmit(1) != 0;
                 }
             }
             
             // The updated seed, key and product go to the next stage, and its boolean is passed
             // back up unchanged.
             return pssbxl.uktbdy(seed, licenseKey, product);
        }
    }
}
