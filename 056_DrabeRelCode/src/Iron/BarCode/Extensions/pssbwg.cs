/*
 * Repeats the previous stage's reduce, optional XOR and length test on the incoming seed. Unless
 * the test returns early, it forwards the new seed to pssbwh.usvgbq.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwg
    {
        internal static void crlaui(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(889);
             // Only a seed below this bound goes through the XOR and the length test. Any other
             // seed skips straight to the forwarding call.
             if (seed < (ulong) (long)psscfa.kwbmit(890))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(891) < (ulong) (long)psscfa.kwbmit(2))
                 {
                     seed ^= (ulong) psscfa.kwbmit(892);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(893)).ToString(psscez.kwbmiq(13769)).GetHashCode();
                 
                 // An int concatenated with a string becomes its decimal text. Count() on the char
                 // array is just that combined string's length.
                 if ((hashCode + psscez.kwbmiq(13765)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwh.usvgbq(seed, licenseKey, product);
        }
    }
}
