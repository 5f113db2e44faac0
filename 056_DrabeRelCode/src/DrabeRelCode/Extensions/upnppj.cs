/*
 * Ends the seed chain. It adds the current millisecond to the seed and builds a string from the
 * seed, the key and the seed's hash, then either returns a fixed result or calls upnpsd.bqbpzh
 * with the key.
 */
using System;

namespace DrabeRelCode.Extensions;

 internal static class upnppj
 {
   /// <summary>
   /// This flag is static and is only ever set, never cleared, so once it is true every later call
   /// in the process returns the fixed result.
   /// </summary>
   internal static bool qyqimm;

   internal static bool reoegi(ulong seed, string licenseKey)
   {
     // The millisecond term makes the seed, and the strings built from it, vary from call to call.
     seed = (ulong) ((long) seed + System.DateTime.Now.Millisecond);
     string expected = seed.ToString() + string.Format(upnrhr.qvqupl("",  63711), (object) licenseKey, (object) seed.GetHashCode());
     if (!upnppj.qyqimm)
       upnppj.qyqimm = expected == seed.ToString(upnrhr.qvqupl("", 61899));
     if (upnppj.qyqimm)
     {
       string.Format(upnrhr.qvqupl("",  60444), (object) seed.GetHashCode());
       return upnrho.qvqupb(2) != 0;
     }
     return upnpsd.bqbpzh(licenseKey);
   }
 }
