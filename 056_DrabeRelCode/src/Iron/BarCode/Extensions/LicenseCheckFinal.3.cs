/*
 * Ends the seed chain: adds the current clock millisecond to the seed, may latch a static flag,
 * and returns rnfepq.yjcjbh's verdict unless that flag is set.
 */
using System;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckFinal
    {
        /// <summary>
        /// Static and never set back to false here, so once true every later call takes the early
        /// return.
        /// </summary>
        internal static bool suppressed = false;
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed += (ulong)DateTime.Now.Millisecond;
            string salt = seed.ToString() + string.Format(rnfewj.wpckcy(54176), licenseKey, seed.GetHashCode());
            if (!suppressed)
                suppressed = salt == seed.ToString(rnfewj.wpckcy(54196));

            if (suppressed)
            {
              var hashKey = string.Format(rnfewj.wpckcy(54147), seed.GetHashCode());
              hashKey.Substring(rnfewk.wpckdb(1), hashKey.Length - rnfewk.wpckdb(0));
              return rnfewk.wpckdb(0) != 0;
            }

            return rnfepq.yjcjbh(licenseKey, context);
        }
    }
}
