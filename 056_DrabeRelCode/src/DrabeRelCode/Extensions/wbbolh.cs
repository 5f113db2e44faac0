/*
 * wbbolh<b>.Loop reduces the number from wbbolg and may XOR it. When the formatted remainder plus
 * the suffix is shorter than the limit, it returns a fixed flag; otherwise it forwards the number
 * and key to wbboli<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbolh<b>where b : wbboiz, new()
{
   internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3335);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(327))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(177) < (ulong)wbbqdx.ivdtqr(320))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3336);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3337);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 59799)) + wbbqea.ivdtrb("", 60233))) < wbbqdx.ivdtqr(20))
            {
                // The result depends only on whether the looked-up value is nonzero, not on the
                // number or the key.
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbboli<b>.Loop(pointless_number, Key);
    }
}
}
