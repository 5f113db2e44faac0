/*
 * Exit adds the current millisecond to the number, joins it with the key, the product and two
 * looked-up strings, and compares the result with the number in a looked-up format. A static flag
 * keeps a match: once it is set, every later call for the same b returns a fixed flag with a
 * product message, and otherwise wbbool<b>.ValidateA decides.
 */
using System.Reflection;
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class wbboks<b>where b : wbboiz, new()
    {
        internal static bool _also_pointless;
        internal static bool Exit(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            // Millisecond runs from 0 to 999; in the default unchecked context the long cast wraps
            // numbers above long.MaxValue.
            long shifted = (long)pointless_number + DateTime.Now.Millisecond;
            pointless_number = (ulong)shifted;

            // Slots that are not filled stay null, and string.Concat treats them as empty.
            string[] parts = new string[wbbqdx.ivdtqr(29)];
            parts[wbbqdx.ivdtqr(3)] = pointless_number.ToString();
            parts[wbbqdx.ivdtqr(2)] = wbbqea.ivdtrb("", 61202);
            parts[wbbqdx.ivdtqr(9)] = Key;
            parts[wbbqdx.ivdtqr(20)] = Product;
            parts[wbbqdx.ivdtqr(10)] = wbbqea.ivdtrb("", 60745);
            var combined = string.Concat(parts);

            // The comparison runs only while the flag is false, so it is never reset to false; it
            // is read and written without a lock.
            var Checker = !_also_pointless;
            if(Checker)
                _also_pointless = combined == pointless_number.ToString(wbbqea.ivdtrb("", 61395));

            if(_also_pointless)
            {
                Message = Product + wbbqea.ivdtrb("", 58524);
                return wbbqdx.ivdtqr(2) != 0;
            }

            return wbbool<b>.ValidateA(Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
}
