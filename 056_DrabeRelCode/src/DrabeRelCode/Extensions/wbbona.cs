/*
 * Repeats the chain's two-loop pattern and hands off to wbbonb<T>.Loop when its tests pass.
 * Depending on the state, the first loop reduces pointless_number and then forwards it, keeps it
 * or XORs it. The second turns the number into hash text, possibly a Message, and a length check.
 * Every divisor, mask and threshold is fetched from wbbqdx, wbbnac, wbbocx or wbbmhj.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbona<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // With a divisor of 100, an input of 250 becomes 50, and all later tests use 50.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3495);
            int argStep = wbbnac.ycvtjf(110);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(306);
                // Adding 159 maps states -159 to -156 onto cases 0 to 3.
                switch (argStep + 159)
                {
                    case 0:
                        // Forwarding passes the reduced number along with the same Key, Product
                        // and assembly.
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3496))
                        {
                            return wbbonb<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = -19;
                        break;

                    case 1:
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(2621) >= (ulong)(long)wbbqdx.ivdtqr(76))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = -21;
                        break;

                    case 2:
                        argStep = wbbocx.gjqvxc(87);
                        break;

                    case 3:
                        // Case 3 both scrambles the number and ends the loop.
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3497);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbnac.ycvtjf(110);
                        break;
                }
            }

            // hash keeps only the remainder of the possibly XORed number.
            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(16);
            int argStep1 = wbbmhj.odipdl(56);
            while (true)
            {
                // States -146 to -142 are handled; other values restart from wbbmhj.odipdl(56).
                argStep1 ^= wbbqdx.ivdtqr(314);
                switch (argStep1)
                {
                    case -146:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 62500)).GetHashCode();
                        argStep1 = wbbnac.ycvtjf(117);
                        break;

                    case -145:
                        Message = string.Format(wbbqea.ivdtrb("", 60609), pointless_number);
                        argStep1 = -28;
                        break;

                    case -144:
                        argStep1 = -26;
                        break;

                    case -143:
                        // ToArray().Count() counts characters, so an _rnd of -12 with a
                        // 5-character string gives 8.
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 60619)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbonb<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = -7;
                        break;

                    case -142:
                        // The only return that does not forward ignores the inputs.
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbmhj.odipdl(56);
                        break;
                }
            }
        }
    }
}
