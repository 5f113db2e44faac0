/*
 * Three static classes, wbboky, wbbokz and wbbola, each run the same reduce-and-test step on a
 * number and then pass it, with the key, to the next link: wbboky calls wbbokz, wbbokz calls
 * wbbola, and wbbola calls wbbolb. Every modulus, threshold, format string and suffix is looked up
 * by index through wbbqdx.ivdtqr or wbbqea.ivdtrb. The type argument b is only forwarded.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbboky<b>where b : wbboiz, new()
{
    internal static bool Loop(ulong pointless_number, string Key)
    {
        // After this the number is below the looked-up modulus, which bounds every later test
        // here; a modulus of zero would throw DivideByZeroException.
        pointless_number %= (ulong)wbbqdx.ivdtqr(3306);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(190))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(3307) < (ulong)wbbqdx.ivdtqr(2042))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3308);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3309);
            // Counting the characters gives the string's length, so the early return needs the
            // formatted remainder plus the suffix to be shorter than the limit; for example, three
            // formatted characters and a two-character suffix count as 5.
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 63630)) + wbbqea.ivdtrb("", 62398))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        // The reduced value, not the caller's original, goes on.
        return wbbokz<b>.Loop(pointless_number, Key);
    }
}

internal static class wbbokz<b>where b : wbboiz, new()
{
    internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3310);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(196))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(307) < (ulong)wbbqdx.ivdtqr(2504))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3311);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3312);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 63481)) + wbbqea.ivdtrb("", 61364))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        // Reached when the threshold or the length test fails.
        return wbbola<b>.Loop(pointless_number, Key);
    }
}

internal static class wbbola<b>where b : wbboiz, new()
{
    internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3313);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(209))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(210) < (ulong)wbbqdx.ivdtqr(2550))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3314);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(995);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 61073)) + wbbqea.ivdtrb("", 60515))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbolb<b>.Loop(pointless_number, Key);
    }
}
}
