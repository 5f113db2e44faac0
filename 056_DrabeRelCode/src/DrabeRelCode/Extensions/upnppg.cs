/*
 * Runs one more seed stage, which returns a fixed result or forwards the seed and key to
 * upnpph.tlaccb.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppg
 {
   internal static bool rwrptq(ulong seed, string licenseKey)
   {
     // Each stage applies its own modulus, so the seed is reduced again at every hop before it
     // reaches the next method.
     seed %= (ulong) upnrho.qvqupb(3353);
     if ((decimal) seed < new decimal(upnrho.qvqupb(108)))
     {
       if (seed % (ulong) upnrho.qvqupb(99) < (ulong) upnrho.qvqupb(153))
         seed ^= (ulong) upnrho.qvqupb(3354);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3355);
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 61634)) + upnrhr.qvqupl("", 62070))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnpph.tlaccb(seed, licenseKey);
   }
 }
