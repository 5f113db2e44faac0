/*
 * Reduces pointless_number, checks it against thresholds, and either defers to wbbomx<T>.Loop or
 * finishes with a flag of its own. Each loop's state starts from a call, then changes either by
 * XOR with a mask call or by direct assignment within a case. Message stays null unless it is
 * formatted here or set by the forwarded call.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomw<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // Later code sees only the remainder; with a divisor of 64, an input of 130 becomes 2.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3481);
            int argStep = wbbnac.ycvtjf(113);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(2718);
                // Adding 143 maps states -143 to -140 onto cases 0 to 3.
                switch (argStep + 143)
                {
                    case 0:
                        argStep = -19;
                        break;

                    case 1:
                        // Passing this remainder test exits the loop without the XOR in case 3.
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(3449) >= (ulong)(long)wbbqdx.ivdtqr(59))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = -24;
                        break;

                    case 2:
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3482))
                        {
                            // Past this threshold, both Message and the result come from wbbomx.
                            return wbbomx<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = -18;
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3483);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbnac.ycvtjf(113);
                        break;
                }
            }

            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(3484);
            int argStep1 = wbbqdx.ivdtqr(60);
            while (true)
            {
                // The second machine switches on the raw XOR result. States 156 to 160 are its
                // real states, and default re-seeds from wbbqdx.ivdtqr(60).
                argStep1 ^= wbbqdx.ivdtqr(315);
                switch (argStep1)
                {
                    case 156:
                        argStep1 = 9;
                        break;

                    case 157:
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 61587)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbomx<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = 10;
                        break;

                    case 158:
                        // _rnd is the GetHashCode of the formatted hash, not of the number itself.
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 61211)).GetHashCode();
                        argStep1 = wbbqdx.ivdtqr(4);
                        break;

                    case 159:
                        Message = string.Format(wbbqea.ivdtrb("", 62737), pointless_number);
                        argStep1 = 53;
                        break;

                    case 160:
                        // Returns a value from wbbqdx, independent of the key.
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = wbbqdx.ivdtqr(60);
                        break;
                }
            }
        }
    }
}
