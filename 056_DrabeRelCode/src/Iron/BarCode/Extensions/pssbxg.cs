/*
 * Adds the current millisecond to the seed and builds a key string from the seed and license key.
 * It compares that key against a formatted seed and caches a match in a static flag; unless the
 * flag is set, it hands the key and product to pssbyg.jgtxmm.
 */
using System;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxg
    {
        internal static void vlttix(ulong seed, string licenseKey, pssbop product)
        {
             // DateTime.Now.Millisecond adds between 0 and 999, so the same incoming seed can give
             // different keys on different calls.
             seed += (ulong)DateTime.Now.Millisecond;
             string key = seed.ToString() + psscez.kwbmiq(16331) + licenseKey + psscez.kwbmiq(16329);
             if (!pssbxg.tlxaqe)
             {
                 // The flag is written only while it is false, and nothing here resets it, so
                 // after one match every later call returns early.
                 pssbxg.tlxaqe = key == seed.ToString(psscez.kwbmiq(16320));
             }
             
             if (pssbxg.tlxaqe)
             {
                 return;
             }
             
             // The seed is dropped at this point; only licenseKey and product go on.
             pssbyg.jgtxmm(licenseKey, product);
        }
        /// <summary>
        /// Shared across all calls and threads without locking. Its default is false.
        /// </summary>
        internal static bool tlxaqe;
    }
}
