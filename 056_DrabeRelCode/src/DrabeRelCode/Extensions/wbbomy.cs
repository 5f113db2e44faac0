/*
 * Applies the shared Loop pattern with its own divisors, masks and offsets, passing control to
 * wbbomz<T>.Loop when a threshold is met. A first XOR-driven loop decides whether to forward, keep
 * the reduced number or scramble it. A second loop decides whether to format Message, hash the
 * number, forward or return. The class is static, has no fields and keeps no state between calls.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomy<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // All tests below compare against this remainder, not the caller's value.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3489);
            int argStep = wbbmhj.odipdl(64);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(307);
                // Adding 159 maps states -159 to -156 onto cases 0 to 3.
                switch (argStep + 159)
                {
                    case 0:
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(3490) >= (ulong)(long)wbbqdx.ivdtqr(50))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = wbbocx.gjqvxc(78);
                        break;

                    case 1:
                        argStep = -5;
                        break;

                    case 2:
                        // Forwarding here skips both hashing and Message, which the next link then
                        // sets.
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(1142))
                        {
                            return wbbomz<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = -8;
                        break;

                    case 3:
                        // The XOR replaces the number that hash and Message use.
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3491);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbmhj.odipdl(64);
                        break;
                }
            }

            // hash is bounded by its divisor and is read only in case 148.
            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(3492);
            int argStep1 = wbbqdx.ivdtqr(134);
            while (true)
            {
                // States 145 to 149 are handled. Each break only leaves the switch, so the loop
                // ends only by a return.
                argStep1 ^= wbbqdx.ivdtqr(311);
                switch (argStep1)
                {
                    case 145:
                        Message = string.Format(wbbqea.ivdtrb("", 59127), pointless_number);
                        argStep1 = 15;
                        break;

                    case 146:
                        argStep1 = wbbqdx.ivdtqr(4);
                        break;

                    case 147:
                        // An int's text is 1 to 11 characters, so the total varies with _rnd's
                        // sign and size.
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 62330)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbomz<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = 11;
                        break;

                    case 148:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 57960)).GetHashCode();
                        argStep1 = 9;
                        break;

                    case 149:
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbqdx.ivdtqr(134);
                        break;
                }
            }
        }
    }
}
