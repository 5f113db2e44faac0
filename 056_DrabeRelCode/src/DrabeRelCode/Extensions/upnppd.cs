/*
 * Applies another modulus, optional XOR and length test to the seed, then returns a fixed result
 * or hands over to upnppe.kvsnng.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppd
 {
   internal static bool osyocy(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(3347);
     if ((decimal) seed < new decimal(upnrho.qvqupb(108)))
     {
       if (seed % (ulong) upnrho.qvqupb(294) < (ulong) upnrho.qvqupb(180))
         seed ^= (ulong) upnrho.qvqupb(3348);
       // The remainder is used only for the length test below; the seed passed on keeps the XOR
       // from the line above.
       ulong reduced = seed % (ulong) upnrho.qvqupb(332);
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 57350)) + upnrhr.qvqupl("", 58993))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnppe.kvsnng(seed, licenseKey);
   }
 }
