/*
 * Adds the clock millisecond to the seed, may latch a static flag, and calls rnfepq.yjcjbj unless
 * that flag is set.
 */
using System;
using System.Security.Cryptography;
namespace Iron.BarCode.Extensions
{
    internal static class LicenseNotice
    {
        /// <summary>
        /// Separate from LicenseCheckFinal.suppressed; nothing here resets it, so once it is true
        /// every later call returns at once.
        /// </summary>
        internal static bool suppressed =false;

        internal static void Notify(ulong seed, string licenseKey, rnfefz context)
        {
            seed += (ulong)DateTime.Now.Millisecond;
            string salt = seed.ToString() + rnfewj.wpckcy(44697) + licenseKey +
                          rnfewj.wpckcy(44701) ;
            if (!suppressed)
                suppressed = salt == seed.ToString(rnfewj.wpckcy(44781));

            if (suppressed) return;
            rnfepq.yjcjbj(licenseKey, context);
        }
    }
}
