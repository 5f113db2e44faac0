/*
 * wbbole<b>.Loop reduces the number from wbbold and may XOR it. When the formatted remainder plus
 * the suffix is shorter than the limit, it returns a fixed flag; otherwise it forwards the reduced
 * number to wbbolf<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbole<b>where b : wbboiz, new()
{
    internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3325);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(142))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(2640) < (ulong)wbbqdx.ivdtqr(204))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3326);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3327);
            // With a limit of 0 or less this test can never pass, because the count is never
            // negative.
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 58959)) + wbbqea.ivdtrb("", 61542))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbolf<b>.Loop(pointless_number, Key);
    }
}
}
