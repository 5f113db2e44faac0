/*
 * Continues the seed chain through one modulo, a conditional XOR and a hash-length test, handing
 * off to pssbwu.txachb when the test passes through.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwt
    {
        internal static void mtjqvn(ulong seed, string licenseKey, pssbop product)
        {
             // Folding first ensures the threshold comparison sees a value smaller than this
             // stage's modulus.
             seed %= (ulong) (long)psscfa.kwbmit(944);
             if (seed < (ulong) (long)psscfa.kwbmit(945))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(946) < (ulong) (long)psscfa.kwbmit(71))
                 {
                     seed ^= (ulong) psscfa.kwbmit(947);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(948)).ToString(psscez.kwbmiq(15002)).GetHashCode();
                 
                 // The string from psscez.kwbmiq lengthens the tested text by a fixed amount, so
                 // only the hash's printed length varies.
                 if ((hashCode + psscez.kwbmiq(14981)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwu.txachb(seed, licenseKey, product);
        }
    }
}
