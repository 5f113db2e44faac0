/*
 * Loop reduces the number by modulo and then runs two switch-driven state machines. The first may
 * XOR the number or hand everything to wbboks<b>.Exit. The second takes a hash of the formatted
 * remainder, may put the number into Message, and ends by returning a flag or calling Exit.
 * Message starts as null, and the second loop leaves only through a return.
 */
using System.Reflection;
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbokr<b> where b : wbboiz, new()
{
   internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
    {
        Message = null;
        int hashCode = 0;
        pointless_number %= (ulong)wbbqdx.ivdtqr(3289);

        int step = wbbobs.iaevwf(125);
        bool reduced = false;
        while (!reduced)
        {
            // The case is picked from step XORed with a looked-up value plus 143, so only results
            // 0 to 3 match a case; any other result resets step through the default branch.
            switch ((step ^ wbbqdx.ivdtqr(311)) + 143)
            {
                case 0:
                    if (pointless_number >= (ulong)wbbqdx.ivdtqr(3290))
                    {
                        return wbboks<b>.Exit(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    }
                    step = wbbqeh.ivdtsc(137);
                    break;
                case 1:
                    if (pointless_number % (ulong)wbbqdx.ivdtqr(2487) >= (ulong)wbbqdx.ivdtqr(10))
                    {
                        reduced = true;
                        break;
                    }
                    step = -18;
                    break;
                case 2:
                    step = -23;
                    break;
                case 3:
                    pointless_number ^= (ulong)wbbqdx.ivdtqr(3291);
                    reduced = true;
                    break;
                default:
                    step = wbbobs.iaevwf(125);
                    break;
            }
        }

        ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3292);
        int stage = ZXing.PDF417.PDF417EncodingOptions.ddgqen(106);
        while (true)
        {
            // stage is XORed at the top of every pass, so a value set inside a case changes before
            // it is matched; the literals written in the cases are not labels themselves.
            stage ^= wbbqdx.ivdtqr(317);
            switch (stage)
            {
                case -152:
                    stage = -16;
                    break;
                case -151:
                    Message = string.Format(wbbqea.ivdtrb("", 60503), (object)pointless_number);
                    stage = -12;
                    break;
                case -150:
                    // hashCode stays 0 unless the -149 case ran first; its decimal text, which may
                    // carry a minus sign, plus the suffix is measured against the limit.
                    if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hashCode.ToString() + wbbqea.ivdtrb("", 58197))) < wbbqdx.ivdtqr(20))
                    {
                        stage = wbbocx.gjqvxc(70);
                        break;
                    }
                    return wbboks<b>.Exit(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                case -149:
                    // On runtimes that randomize string hashing, as .NET Core does, this hash, and
                    // so the length test above, can differ between processes.
                    hashCode = remainder.ToString(wbbqea.ivdtrb("", 61082)).GetHashCode();
                    stage = -14;
                    break;
                case -148:
                    return wbbqdx.ivdtqr(3) != 0;
                default:
                    stage = ZXing.PDF417.PDF417EncodingOptions.ddgqen(106);
                    break;
            }
        }
    }
}
}
