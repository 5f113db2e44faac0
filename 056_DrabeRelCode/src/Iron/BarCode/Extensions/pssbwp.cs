/*
 * One more seed transformation in the chain. It takes the same three steps as its neighbours and
 * continues to pssbwq.brkeld.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwp
    {
        internal static void gggipe(ulong seed, string licenseKey, pssbop product)
        {
             // With a modulus of 7, a seed of 20 becomes 6. The value compared on the next line is
             // always below the modulus.
             seed %= (ulong) (long)psscfa.kwbmit(929);
             if (seed < (ulong) (long)psscfa.kwbmit(930))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(931) < (ulong) (long)psscfa.kwbmit(54))
                 {
                     seed ^= (ulong) psscfa.kwbmit(932);
                 }
                 
                 // The hash is taken from the formatted remainder's text, not from the number
                 // itself.
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(759)).ToString(psscez.kwbmiq(13678)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(13669)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwq.brkeld(seed, licenseKey, product);
        }
    }
}
