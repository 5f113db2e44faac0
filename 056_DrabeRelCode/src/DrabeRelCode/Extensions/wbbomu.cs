/*
 * Continues the chain by doing the same two-phase work as its neighbours with its own constants,
 * forwarding to wbbomv<T>.Loop. The first loop may return early through wbbomv when the reduced
 * number passes a threshold, or exit after a remainder test or an XOR. The second loop moves among
 * states that format Message, compute _rnd and test a length until one of them returns.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomu<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // With a divisor of 1000, an input of 12345 becomes 345; a zero divisor throws.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3472);
            int argStep = wbbmhj.odipdl(68);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(318);
                // Adding 148 maps states -148 to -145 onto cases 0 to 3; default restarts from
                // wbbmhj.odipdl(68).
                switch (argStep + 148)
                {
                    case 0:
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3473))
                        {
                            return wbbomv<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = -10;
                        break;

                    case 1:
                        // Passing the remainder test leaves the number as reduced; failing it
                        // sends the state to wbbocx.gjqvxc(79).
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(3474) >= (ulong)(long)wbbqdx.ivdtqr(50))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = wbbocx.gjqvxc(79);
                        break;

                    case 2:
                        argStep = -11;
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3475);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbmhj.odipdl(68);
                        break;
                }
            }

            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(3476);
            // Seeds the second machine from wbbobs. Its cases are -147 to -143, and its loop can
            // end only through a return.
            int argStep1 = wbbobs.iaevwf(118);
            while (true)
            {
                argStep1 ^= wbbqdx.ivdtqr(311);
                switch (argStep1)
                {
                    case -147:
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 62776)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbomv<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = -12;
                        break;

                    case -146:
                        Message = string.Format(wbbqea.ivdtrb("", 60482), pointless_number);
                        argStep1 = wbbobs.iaevwf(125);
                        break;

                    case -145:
                        argStep1 = -11;
                        break;

                    case -144:
                        // The format string passed to ToString comes from wbbqea, and the
                        // resulting string's GetHashCode is stored as _rnd.
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 61659)).GetHashCode();
                        argStep1 = -9;
                        break;

                    case -143:
                        // Returns without consulting Key, Product or the assembly.
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbobs.iaevwf(118);
                        break;
                }
            }
        }
    }
}
