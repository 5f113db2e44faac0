/*
 * Offsets the seed by the current millisecond, formats it with the key, and latches a static flag
 * if that text equals a formatted seed; while latched, calls return a looked-up result rather than
 * asking cntiaw.xguleb.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseStateCheck
    {
        /// <summary>
        /// Shared by all calls; once true it stays true, since it is reassigned only while false.
        /// </summary>
        static internal bool isLocked;

        internal static bool Check(ulong seed, string key, cnthrf context)
        {
            seed += (ulong)DateTime.Now.Millisecond;

            string combined = seed + string.Format(cntiij.hvdwhf(54008), key, seed.GetHashCode());

            if (!isLocked)
            {
                isLocked = combined == seed.ToString(cntiij.hvdwhf(53964));
            }

            if (isLocked)
            {
                var repeated = string.Format(cntiij.hvdwhf(53920), seed.GetHashCode());
                repeated.Substring(cntiik.hvdwhi(1), repeated.Length - cntiik.hvdwhi(0));

                return cntiik.hvdwhi(0) != 0;
            }

            return cntiaw.xguleb(key, context);
        }
    }
}
