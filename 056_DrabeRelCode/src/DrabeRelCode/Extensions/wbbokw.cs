/*
 * wbbokw<b>.Loop reduces the number from wbbokv with its own looked-up modulus and may XOR it.
 * When the formatted remainder plus the suffix is shorter than the limit, it returns a fixed flag;
 * otherwise it forwards the reduced number to wbbokx<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbokw<b> where b : wbboiz, new()
{
  internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3300);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(225))
        {
            // A zero from either lookup here would throw on the modulo or make this test always
            // false.
            if (pointless_number % (ulong)wbbqdx.ivdtqr(2662) < (ulong)wbbqdx.ivdtqr(11))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3301);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3302);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 60087)) + wbbqea.ivdtrb("", 59808))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbokx<b>.Loop(pointless_number, Key);
    }
}
}
