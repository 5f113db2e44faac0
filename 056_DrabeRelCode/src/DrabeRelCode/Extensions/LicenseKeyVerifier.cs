/*
 * Builds a string from a time-shifted code, the key and the data, and compares it once with a
 * formatted form of the code. A match is remembered in a static flag; while the flag is set, the
 * method returns at once with licenseData and a suffix, and otherwise it defers to wcrloa.wsstbc.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseKeyVerifier
    {
        /// <summary>
        /// Static and shared by all calls; once set to true it is never reset, and its access is
        /// not synchronized.
        /// </summary>
        internal static bool codeMatched;

        internal static bool TryVerify(ulong code, string licenseKey, string licenseData, System.Reflection.Assembly assembly, out string result)
        {
            // Adding the current millisecond, from 0 to 999, means the same code can give
            // different strings on different calls.
            long seed = (long)code + System.DateTime.Now.Millisecond;
            code = (ulong)seed;

            // Slots that are never assigned stay null, and string.Concat treats them as empty; an
            // index returned by wcrmye.sqfrgc that lies outside the array throws
            // IndexOutOfRangeException.
            string[] parts = new string[wcrmye.sqfrgc(29)];
            parts[wcrmye.sqfrgc(3)] = code.ToString();
            parts[wcrmye.sqfrgc(2)] = wcrmyh.sqfrgm("", 58163);
            parts[wcrmye.sqfrgc(9)] = licenseKey;
            parts[wcrmye.sqfrgc(20)] = licenseData;
            parts[wcrmye.sqfrgc(10)] = wcrmyh.sqfrgm("", 61147);
            string combined = string.Concat(parts);

            if (!codeMatched)
            {
                // The comparison runs only while no earlier call has matched.
                codeMatched = combined == code.ToString(wcrmyh.sqfrgm("", 58304));
            }

            if (codeMatched)
            {
                result = licenseData + wcrmyh.sqfrgm("", 61537);
                return wcrmye.sqfrgc(2) != 0;
            }

            return wcrloa.wsstbc(licenseKey, licenseData, assembly, out result);
        }
    }
}
