/*
 * Runs two state machines over pointless_number, then either returns a flag or hands all arguments
 * to wbboms<T>.Loop, the next class in a chain of near-identical links. The first loop reduces the
 * number and may XOR it. The second hashes it, may fill Message and tests a string length. Which
 * cases run depends on values from wbbqdx, wbbmhj, wbbqea and PDF417EncodingOptions, so the path
 * cannot be read from this method alone. Key, Product and AssemblyBeingLicensed are only passed
 * on.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomr<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // A zero divisor throws DivideByZeroException. The int is cast through long, so a
            // negative value sign-extends: -1 becomes 18446744073709551615.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3460);
            int argStep = ZXing.PDF417.PDF417EncodingOptions.ddgqen(83);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(314);
                // Only sums 0 to 3 reach a real case; anything else falls to default, which
                // re-seeds from the same call used at the start.
                switch (argStep + 148)
                {
                    case 0:
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(3462) >= (ulong)(long)wbbqdx.ivdtqr(4))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = -7;
                        break;

                    case 1:
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3461))
                        {
                            // Forwards the reduced number, not the caller's original, and lets the
                            // next link set Message.
                            return wbboms<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = -6;
                        break;

                    case 2:
                        argStep = wbbmhj.odipdl(56);
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3463);
                        scrambling = false;
                        break;

                    default:
                        argStep = ZXing.PDF417.PDF417EncodingOptions.ddgqen(83);
                        break;
                }
            }

            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(2652);
            int argStep1 = wbbmhj.odipdl(60);
            // Ends only through a return; each break just leaves the switch.
            while (true)
            {
                argStep1 ^= wbbqdx.ivdtqr(307);
                switch (argStep1)
                {
                    case -157:
                        Message = string.Format(wbbqea.ivdtrb("", 61152), pointless_number);
                        argStep1 = -2;
                        break;

                    case -156:
                        // _rnd is 0 until case -155 runs. An int prints as 1 to 11 characters
                        // (-2147483648 is 11), and ToArray().Count() is the string length.
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 62870)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbboms<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = wbbmhj.odipdl(64);
                        break;

                    case -155:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 61675)).GetHashCode();
                        argStep1 = -3;
                        break;

                    case -154:
                        argStep1 = -1;
                        break;

                    case -153:
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbmhj.odipdl(60);
                        break;
                }
            }
        }
    }
}
