/*
 * wbbolg<b>.Loop reduces the number from wbbolf and may XOR it. When the formatted remainder plus
 * the suffix is shorter than the limit, it returns a fixed flag; otherwise it forwards the reduced
 * number to wbbolh<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbolg<b>where b : wbboiz, new()
{
    internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3331);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(139))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(3332) < (ulong)wbbqdx.ivdtqr(178))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3333);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3334);
            // The format string comes from a lookup, so the text length depends on that format as
            // well as on the remainder's value.
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 61355)) + wbbqea.ivdtrb("", 60491))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbolh<b>.Loop(pointless_number, Key);
    }
}
}
