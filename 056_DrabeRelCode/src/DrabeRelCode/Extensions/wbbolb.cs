/*
 * wbbolb<b>.Loop takes the number from wbbola, reduces it by its looked-up modulus and may XOR it.
 * When the formatted remainder plus the suffix is shorter than the limit, it returns a fixed flag;
 * otherwise it forwards to wbbolc<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbolb<b>where b : wbboiz, new()
{
    internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3315);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(230))
        {
            // The modulo result is compared as ulong, so a negative looked-up bound would wrap
            // into a very large value when cast.
            if (pointless_number % (ulong)wbbqdx.ivdtqr(14) < (ulong)wbbqdx.ivdtqr(2723))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3316);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3317);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 57842)) + wbbqea.ivdtrb("", 61956))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbolc<b>.Loop(pointless_number, Key);
    }
}
}
