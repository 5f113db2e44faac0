/*
 * Takes the same arguments as the other Loop links, shrinks and possibly scrambles
 * pointless_number, then either returns a flag or passes everything to wbbomw<T>.Loop. Two
 * XOR-driven loops decide the route: one compares the number against thresholds, the other hashes
 * it, fills Message and checks a length. The generic T is used only to name the next link.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbomv<T> where T : wbboiz, new()
    {
        /// <summary>
        /// Check a customer license key
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _rnd = default;
            Message = null;
            // Reduction keeps later comparisons within the divisor's range. A negative int cast
            // through long becomes a ulong near 2^64; for example, -2 gives 18446744073709551614.
            pointless_number %= (ulong)(long)wbbqdx.ivdtqr(3477);
            int argStep = wbbqdx.ivdtqr(97);
            bool scrambling = true;
            while (scrambling)
            {
                argStep ^= wbbqdx.ivdtqr(316);
                // Subtracting 159 maps states 159 to 162 onto cases 0 to 3.
                switch (argStep - 159)
                {
                    case 0:
                        if (pointless_number % (ulong)(long)wbbqdx.ivdtqr(58) >= (ulong)(long)wbbqdx.ivdtqr(4))
                        {
                            scrambling = false;
                            break;
                        }

                        argStep = 49;
                        break;

                    case 1:
                        argStep = wbbqdx.ivdtqr(92);
                        break;

                    case 2:
                        // Reaching the threshold returns the next link's result directly, so the
                        // code below does not run for that input.
                        if (pointless_number >= (ulong)(long)wbbqdx.ivdtqr(3478))
                        {
                            return wbbomw<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep = 12;
                        break;

                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3479);
                        scrambling = false;
                        break;

                    default:
                        argStep = wbbqdx.ivdtqr(97);
                        break;
                }
            }

            // hash is derived after any XOR, so case 3 changes it.
            ulong hash = pointless_number % (ulong)(long)wbbqdx.ivdtqr(3480);
            int argStep1 = ZXing.PDF417.PDF417EncodingOptions.ddgqen(106);
            while (true)
            {
                argStep1 ^= wbbqdx.ivdtqr(2723);
                switch (argStep1)
                {
                    case -151:
                        argStep1 = -10;
                        break;

                    case -150:
                        // _rnd is 0 until case -148 assigns it, so an early check measures "0"
                        // plus the wbbqea text.
                        if (string.Concat(_rnd.ToString(), wbbqea.ivdtrb("", 59690)).ToArray().Count() >= wbbqdx.ivdtqr(20))
                        {
                            return wbbomw<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        argStep1 = wbbocx.gjqvxc(79);
                        break;

                    case -149:
                        Message = string.Format(wbbqea.ivdtrb("", 63195), pointless_number);
                        argStep1 = -14;
                        break;

                    case -148:
                        _rnd = hash.ToString(wbbqea.ivdtrb("", 59599)).GetHashCode();
                        argStep1 = -11;
                        break;

                    case -147:
                        // This is the only return that does not forward, and its value comes from
                        // wbbqdx alone.
                        return wbbqdx.ivdtqr(3) != 0;

                    default:
                        argStep1 = ZXing.PDF417.PDF417EncodingOptions.ddgqen(106);
                        break;
                }
            }
        }
    }
}
