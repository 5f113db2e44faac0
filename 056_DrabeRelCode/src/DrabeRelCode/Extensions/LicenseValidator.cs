/*
 * Validates a key for a product. A time-shifted seed and the inputs are joined into one string and
 * compared with a formatted seed. A match is cached in a static flag for later calls; otherwise
 * wcrloa.wsstbb decides and supplies the message.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseValidator
    {
        /// <summary>
        /// Once set true it is never reset here, so every later call skips the comparison and
        /// succeeds at once.
        /// </summary>
        internal static bool KeyMatched = false;

        internal static bool Validate(UInt64 seed, string licenseKey, string productName, System.Reflection.Assembly assembly, out string message)
        {
            // Adds the current millisecond, from 0 to 999. Casting through long wraps in the
            // default unchecked context rather than throwing.
            long shiftedSeed = ((long)seed) + DateTime.Now.Millisecond;
            seed = (UInt64)shiftedSeed;
            string[] parts = new string[wcrmye.sqfrgc(29)];
            parts[wcrmye.sqfrgc(3)] = seed.ToString();
            parts[wcrmye.sqfrgc(2)] = wcrmyh.sqfrgm("", 63631);
            parts[wcrmye.sqfrgc(9)] = licenseKey;
            parts[wcrmye.sqfrgc(20)] = productName;
            parts[wcrmye.sqfrgc(10)] = wcrmyh.sqfrgm("", 60057);
            // string.Concat treats unfilled null slots as empty, so only the five assigned parts
            // form the string.
            string combined = string.Concat(parts);
            if (!KeyMatched)
            {
                KeyMatched = combined == seed.ToString(wcrmyh.sqfrgm("", 60952));
            }
            if (KeyMatched)
            {
                message = productName + wcrmyh.sqfrgm("", 57694);
                return wcrmye.sqfrgc(2) != 0;
            }
            return wcrloa.wsstbb(licenseKey, productName, assembly, out message);
        }
    }
}
