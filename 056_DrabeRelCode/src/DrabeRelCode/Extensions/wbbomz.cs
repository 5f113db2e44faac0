/*
 * Performs one step of the chained Loop calls: it reduces pointless_number, then either returns a
 * flag or forwards to wbbona<T>.Loop. Two loops steer a state by XOR and switch. Each case either
 * changes the state, alters a local, sets Message or ends the method. Key, Product and
 * AssemblyBeingLicensed are only handed on.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomz<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // Because of the (ulong)(long) cast, a negative int such as -5 becomes
            // 18446744073709551611.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3276);
            int argStep = wbbmhj.odipdl(54);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(317);
                // Adding 155 maps states -155 to -152 onto cases 0 to 3.
                switch (argStep + 155)
                {
                    case 0:
                        argStep = -3;
                        break;

                    case 1:
                        // Forwarding returns the next link's result and Message untouched.
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3493))
                        {
                            return wbbona<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = wbbmhj.odipdl(53);
                        break;

                    case 2:
                        // Leaving on this remainder test skips the XOR in case 3.
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(3426) >= (ulong)(long)wbbqdx.ivdtqr(76))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = -16;
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3494);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbmhj.odipdl(54);
                        break;
                }
            }

            // hash reflects any XOR applied in the first loop.
            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(2505);
            int argStep1 = wbbnac.ycvtjf(117);
            while (true)
            {
                // States -154 to -150 are handled; default restarts from wbbnac.ycvtjf(117).
                argStep1 ^= wbbqdx.ivdtqr(306);
                switch (argStep1)
                {
                    case -154:
                        // If this runs before case -152, _rnd is still 0 and prints as "0", so the
                        // length is 1 plus the wbbqea string's length.
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 58984)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbona<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = -26;
                        break;

                    case -153:
                        argStep1 = -24;
                        break;

                    case -152:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 57861)).GetHashCode();
                        argStep1 = -23;
                        break;

                    case -151:
                        // Message holds the formatted number unless a later forward overwrites it.
                        Message = string.Format(wbbqea.ivdtrb("", 59699), pointless_number);
                        argStep1 = ZXing.PDF417.PDF417EncodingOptions.ddgqen(88);
                        break;

                    case -150:
                        // The flag comes from wbbqdx, not from Key or hash.
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbnac.ycvtjf(117);
                        break;
                }
            }
        }
    }
}
