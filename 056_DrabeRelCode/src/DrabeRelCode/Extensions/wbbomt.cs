/*
 * Reduces pointless_number, may XOR it once, then runs a second state machine that hashes it and
 * may build Message, returning a flag or deferring to wbbomu<T>.Loop. Both machines advance by
 * XORing a state with a mask and switching on the result, and default re-seeds with the starting
 * value. The constants come from wbbqdx, wbbmhj, wbbqea and wbbocx, so those calls set the route.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomt<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // Everything after this works on the reduced value; the caller's number is not kept.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3468);
            int argStep = wbbqdx.ivdtqr(56);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(2338);
                // Subtracting 146 maps states 146 to 149 onto cases 0 to 3.
                switch (argStep - 146)
                {
                    case 0:
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(3470) >= (ulong)(long)wbbqdx.ivdtqr(59))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = 11;
                        break;

                    case 1:
                        // Past this threshold the method defers entirely to wbbomu, which also
                        // decides Message.
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3469))
                        {
                            return wbbomu<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = wbbqdx.ivdtqr(59);
                        break;

                    case 2:
                        argStep = 10;
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3471);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbqdx.ivdtqr(56);
                        break;
                }
            }

            // hash is the reduced number modulo another value, and only case -153 reads it.
            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(226);
            int argStep1 = wbbmhj.odipdl(64);
            while (true)
            {
                argStep1 ^= wbbqdx.ivdtqr(2720);
                switch (argStep1)
                {
                    case -154:
                        argStep1 = -5;
                        break;

                    case -153:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 61003)).GetHashCode();
                        argStep1 = -11;
                        break;

                    case -152:
                        // Concatenating _rnd's text with the wbbqea string and counting characters
                        // is a length test; for example, 123 plus a 9-character string gives 12.
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 57989)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbomu<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = wbbocx.gjqvxc(79);
                        break;

                    case -151:
                        // The formatted text receives pointless_number after any XOR from case 3.
                        Message = string.Format(wbbqea.ivdtrb("", 63135), pointless_number);
                        argStep1 = -9;
                        break;

                    case -150:
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbmhj.odipdl(64);
                        break;
                }
            }
        }
    }
}
