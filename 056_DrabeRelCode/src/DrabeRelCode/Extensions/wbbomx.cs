/*
 * One link in a chain of Loop methods. It trims pointless_number, may XOR it, and either returns a
 * flag or calls wbbomy<T>.Loop with the same Key, Product and assembly and the updated number. The
 * first switch exits, forwards or steers the state. The second formats Message, computes _rnd and
 * checks a length before returning or forwarding. Case selection rests on values from wbbqdx and
 * wbbqea.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomx<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // A zero divisor here throws DivideByZeroException before any state runs.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3485);
            int argStep = wbbqdx.ivdtqr(10);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(316);
                // Subtracting 151 maps states 151 to 154 onto cases 0 to 3; other states fall to
                // default.
                switch (argStep - 151)
                {
                    case 0:
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3486))
                        {
                            return wbbomy<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = wbbqdx.ivdtqr(60);
                        break;

                    case 1:
                        // Exiting here keeps the number unscrambled; case 3 is the other way out.
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(3487) >= (ulong)(long)wbbqdx.ivdtqr(77))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = 9;
                        break;

                    case 2:
                        argStep = 10;
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3488);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbqdx.ivdtqr(10);
                        break;
                }
            }

            // hash uses the number after the first loop, so a case-3 XOR changes it.
            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(314);
            int argStep1 = wbbqdx.ivdtqr(94);
            while (true)
            {
                // Only the returns leave this loop. States 159 to 163 are handled, and others
                // restart from wbbqdx.ivdtqr(94).
                argStep1 ^= wbbqdx.ivdtqr(2718);
                switch (argStep1)
                {
                    case 159:
                        // With _rnd at 4567 and a 10-character wbbqea string, the length is 14.
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 57798)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbomy<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = 62;
                        break;

                    case 160:
                        argStep1 = 60;
                        break;

                    case 161:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 61736)).GetHashCode();
                        argStep1 = wbbqdx.ivdtqr(20);
                        break;

                    case 162:
                        Message = string.Format(wbbqea.ivdtrb("", 57938), pointless_number);
                        argStep1 = 63;
                        break;

                    case 163:
                        // No input affects this result.
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbqdx.ivdtqr(94);
                        break;
                }
            }
        }
    }
}
