/*
 * Repeats the shape of wbbomr with its own divisors, masks and case offsets, and forwards to
 * wbbomt<T>.Loop. A first loop reduces pointless_number, compares it to thresholds and may XOR it.
 * A second derives a hash string, formats Message and checks a length. Every branch turns on
 * values from wbbqdx, wbbmhj, wbbqea and PDF417EncodingOptions, so the route taken depends on
 * those calls.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbboms<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // Bounds the number below the divisor, so 7 % 5 gives 2; the (ulong)(long) cast turns
            // a negative int into a value near 2^64.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3464);
            int argStep = wbbmhj.odipdl(53);
            bool scrambling = true;
            // The state is XORed on each pass; clearing scrambling is the only exit besides the
            // return.
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(310);
                switch (argStep + 146)
                {
                    case 0:
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3465))
                        {
                            return wbbomt<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = -31;
                        break;

                    case 1:
                        argStep = -2;
                        break;

                    case 2:
                        // Leaving here skips the XOR in case 3, so pointless_number stays as
                        // reduced.
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(2567) >= (ulong)(long)wbbqdx.ivdtqr(76))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = ZXing.PDF417.PDF417EncodingOptions.ddgqen(86);
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3466);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbmhj.odipdl(53);
                        break;
                }
            }

            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(3467);
            // The second machine switches on the raw XOR result, so only 147 to 151 are real
            // states; default restarts from wbbqdx.ivdtqr(3).
            int argStep1 = wbbqdx.ivdtqr(3);
            while (true)
            {
                argStep1 ^= wbbqdx.ivdtqr(314);
                switch (argStep1)
                {
                    case 147:
                        argStep1 = 5;
                        break;

                    case 148:
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 60391)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbomt<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = 3;
                        break;

                    case 149:
                        // Message is set only here or by a forwarded call; other paths leave it
                        // null.
                        Message = string.Format(wbbqea.ivdtrb("", 59063), pointless_number);
                        argStep1 = wbbqdx.ivdtqr(2);
                        break;

                    case 150:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 62466)).GetHashCode();
                        argStep1 = 2;
                        break;

                    case 151:
                        // Key and the hash play no part in this value.
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbqdx.ivdtqr(3);
                        break;
                }
            }
        }
    }
}
