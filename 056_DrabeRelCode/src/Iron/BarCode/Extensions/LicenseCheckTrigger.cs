using System;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckTrigger
    {
        /// <summary>
        /// Returns silently once bypassed is true. Otherwise it calls orrbby.hgdryf, which reports
        /// nothing back to the caller.
        /// </summary>
        internal static void Trigger(ulong seed, string licenseKey, orrash product) {
            seed += (ulong)System.DateTime.Now.Millisecond;
            string marker = seed.ToString() + orrbkm.jcomod(56868) + licenseKey + orrbkm.jcomod(56895);
            if (!bypassed) { bypassed = marker == seed.ToString(orrbkm.jcomod(56843)); }
            if (bypassed) { return; }
            Iron.BarCode.Extensions.orrbby.hgdryf(licenseKey, product);
        }

        /// <summary>
        /// Static, and only ever changed from false to true, so it persists for the rest of the
        /// process.
        /// </summary>
        internal static bool bypassed;
    }
}
