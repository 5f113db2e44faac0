/*
 * wbboku<b>.Loop is the first link that jrmifj calls. It reduces the number by modulo and may XOR
 * it. It returns a fixed flag when a short formatted remainder passes the length test, and
 * otherwise forwards to wbbokv<b>.Loop.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbboku<b> where b : wbboiz, new()
{
   internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3294);
        // The decimal cast compares the ulong with the looked-up value without narrowing; an equal
        // value skips the whole block.
        if ((decimal)pointless_number < wbbqdx.ivdtqr(320))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(277) < (ulong)wbbqdx.ivdtqr(166))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3295);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3296);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 58257)) + wbbqea.ivdtrb("", 61294))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbokv<b>.Loop(pointless_number, Key);
    }
}
}
