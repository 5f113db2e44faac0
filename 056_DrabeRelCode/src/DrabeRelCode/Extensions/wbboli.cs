/*
 * Runs two chains of static check stages. Each stage is a generic class closed over b, and each
 * hands a ulong counter and the caller's inputs to the next stage. The public entry is
 * wbbols<b>.jntfko. It starts wbbolt<b>.Loop, which goes on through wbbolu, wbbolv and wbbolw to
 * wbbolx. Any of these stages may instead return a result early, and a message string is passed by
 * reference along the way. A separate chain runs from wbboli through wbbolq. It reduces the
 * counter with the key and then hands off to wbbolr<b>.Exit, which either returns at once or calls
 * wbbool<b>.DeepCheckA. Most thresholds come from wbbqdx.ivdtqr and every format string from
 * wbbqea.ivdtrb, so the branch taken at each step depends on the values those lookups return.
 */
using IronSoftware.Licenses.Exceptions;
using System;
using System.Reflection;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// First of nine classes with the same shape, ending in the call to wbbolr&lt;b&gt;.Exit; they
    /// differ only in the constants they look up and in which class they call next.
    /// </summary>
    internal static class wbboli<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Reduces the counter and tests it, possibly returning early; otherwise it passes the
        /// reduced counter and the unchanged Key to wbbolj&lt;b&gt;.Loop.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            // The modulus comes from a lookup; a zero value would make % throw
            // DivideByZeroException, and a negative int cast to ulong wraps to a large value in
            // the default unchecked context.
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3338);
            pointless_number = cowup;
            // ulong converts to decimal exactly, so this comparison has no rounding even for
            // counters above long.MaxValue.
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(156)))
            {
                // The XOR is applied only when the remainder is below the second bound; the value
                // after it is what both the Passer test and the next stage receive.
                if (pointless_number % (ulong)wbbqdx.ivdtqr(308) < (ulong)wbbqdx.ivdtqr(4)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3339); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3340);
                // ToArray().Count() on the joined string is its character length, so this tests
                // whether the formatted Passer plus a second string is shorter than
                // wbbqdx.ivdtqr(20) characters.
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 62777)), wbbqea.ivdtrb("", 57585)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    // Early result, true exactly when wbbqdx.ivdtqr(3) is nonzero; none of the
                    // later stages run.
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            // Reached when the counter is not under the bound or the length test fails; the call
            // depth is fixed because each stage calls a different class.
            return wbbolj<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbbolj<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Same steps as wbboli&lt;b&gt;.Loop with its own moduli and bounds; on fall-through it
        /// forwards to wbbolk&lt;b&gt;.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3341);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(97)))
            {
                // The XORed counter, not the reduced one, is what wbbolk<b> receives whenever this
                // branch runs and the length test then fails.
                if (pointless_number % (ulong)wbbqdx.ivdtqr(2516) < (ulong)wbbqdx.ivdtqr(242)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3342); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3343);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 61505)), wbbqea.ivdtrb("", 59713)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            return wbbolk<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbbolk<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Third stage; Key is passed through untouched, only the counter changes.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3344);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(38)))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(33) < (ulong)wbbqdx.ivdtqr(109)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3345); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3346);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 61560)), wbbqea.ivdtrb("", 58226)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            return wbboll<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbboll<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Fourth stage, forwarding to wbbolm&lt;b&gt;.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3347);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(221)))
            {
                // When the modulus exceeds the remainder bound, this test's outcome depends on the
                // counter; the lookups decide which case holds.
                if (pointless_number % (ulong)wbbqdx.ivdtqr(2916) < (ulong)wbbqdx.ivdtqr(4)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3348); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3349);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 60604)), wbbqea.ivdtrb("", 58109)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            return wbbolm<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbbolm<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Fifth stage, forwarding to wbboln&lt;b&gt;.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3350);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(174)))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(2324) < (ulong)wbbqdx.ivdtqr(10)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3351); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3352);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 58770)), wbbqea.ivdtrb("", 58389)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            return wbboln<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbboln<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Sixth stage, forwarding to wbbolo&lt;b&gt;.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3353);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(207)))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(209) < (ulong)wbbqdx.ivdtqr(2731)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3354); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3355);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 59994)), wbbqea.ivdtrb("", 59972)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            return wbbolo<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbbolo<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Seventh stage, forwarding to wbbolp&lt;b&gt;.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3356);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(121)))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(3357) < (ulong)wbbqdx.ivdtqr(1758)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3358); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3359);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 58025)), wbbqea.ivdtrb("", 62824)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            return wbbolp<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbbolp<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Eighth stage, forwarding to wbbolq&lt;b&gt;.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(3360);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(92)))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(2876) < (ulong)wbbqdx.ivdtqr(2497)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3361); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3362);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 59418)), wbbqea.ivdtrb("", 60433)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            return wbbolq<b>.Loop(pointless_number, Key);
        }
    }
    internal static class wbbolq<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Last stage of this shape: it reduces and tests like the others, but on fall-through it
        /// calls wbbolr&lt;b&gt;.Exit rather than another Loop.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong cowup = pointless_number % (ulong)wbbqdx.ivdtqr(898);
            pointless_number = cowup;
            if (pointless_number < Convert.ToDecimal(wbbqdx.ivdtqr(142)))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(21) < (ulong)wbbqdx.ivdtqr(2972)) { pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3363); }
                ulong Passer = pointless_number % (ulong)wbbqdx.ivdtqr(3364);
                if (string.Concat(Passer.ToString(wbbqea.ivdtrb("", 59478)), wbbqea.ivdtrb("", 63217)).ToArray().Count() < wbbqdx.ivdtqr(20))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            // The counter handed to Exit has been reduced by all nine moduli in turn and possibly
            // XORed at each step.
            return wbbolr<b>.Exit(pointless_number, Key);
        }
    }
    internal static class wbbolr<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Static field of a generic class, so each closed type wbbolr&lt;b&gt; keeps its own copy;
        /// it is set only while false and never cleared here, so once true every later Exit call
        /// for that b returns early.
        /// </summary>
        internal static bool _also_pointless;
        internal static bool Exit(ulong pointless_number, string Key)
        {
            // DateTime.Now.Millisecond is 0 to 999, so the counter gains a time-dependent offset;
            // for example 500 at 250 ms becomes 750.
            long Key_to_validate = (long)pointless_number + DateTime.Now.Millisecond;
            pointless_number = (ulong)Key_to_validate;
            // Therefore is the counter's default decimal text followed by a formatted string built
            // from Key and the counter's hash code.
            string Therefore = pointless_number.ToString() + string.Format(wbbqea.ivdtrb("", 60142), Key, pointless_number.GetHashCode());
            // Compared against the counter formatted with another wbbqea.ivdtrb string; the
            // comparison runs only while the flag is still false.
            if (!_also_pointless) { _also_pointless = Therefore == pointless_number.ToString(wbbqea.ivdtrb("", 63205)); }
            if (_also_pointless)
            {
                string.Format(wbbqea.ivdtrb("", 58540), pointless_number.GetHashCode());
                // Result is whether wbbqdx.ivdtqr(2) is nonzero.
                return wbbqdx.ivdtqr(2) != 0;
            }
            // Otherwise the decision passes to wbbool<b>.DeepCheckA, which receives only the key
            // and not the counter.
            return wbbool<b>.DeepCheckA(Key);
        }
    }
    internal static class wbbols<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Starts the wbbolt chain at counter wbbqdx.ivdtqr(3365) and returns its result;
        /// Errored_Message ends up holding the text the stages last wrote.
        /// </summary>
        public static bool jntfko(string Key, string Product, Assembly AssemblyBeingLicensed, out string Errored_Message)
        {
            // Assigned before the try so the catch block can read it; because it is passed on as
            // out, it is the same variable the stages write, so the catch sees any message set
            // before an exception.
            Errored_Message = "";
            try
            {
                return wbbolt<b>.Loop((ulong)wbbqdx.ivdtqr(3365), Key, Product, AssemblyBeingLicensed, out Errored_Message);
            }
            catch (Exception ex)
            {
                // Joins the last message, a separator string and the exception text, trims the
                // outer whitespace and passes the result to LicensingException.Throw.
                LicensingException.Throw((Errored_Message + wbbqea.ivdtrb("", 57973) + ex.Message).Trim());
                // The catch block must end in a return or throw; this line covers the case where
                // LicensingException.Throw returns.
                throw new Exception(wbbqea.ivdtrb("", 57440));
            }
        }
    }
    internal static class wbbolt<b> where b : wbboiz, new()
    {
        /// <summary>
        /// First of four stages with a two-loop layout: a state machine that may forward early or
        /// stop, then a second that ends only by returning.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            // Message is an out parameter here, so it is cleared first; the later stages receive
            // it by ref and may overwrite it.
            Message = "";
            int pointless = 0;
            // Reduces the starting counter before any threshold test.
            pointless_number = pointless_number % (ulong)wbbqdx.ivdtqr(3366);
            // Index is a state value; each pass XORs it with a fixed mask and switches on the
            // result plus 149, and any state outside 0 to 3 restarts from the same seed.
            int Index = wbbmhj.odipdl(68);
            bool Looping = true;
            while (Looping)
            {
                Index = Index ^ wbbqdx.ivdtqr(318);
                switch (Index + 149)
                {
                    case 0:
                        Index = -16;
                        break;
                    case 1:
                        // Hands off to wbbolu<b> when the counter reaches the threshold, skipping
                        // the rest of this method.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3367)) { return wbbolu<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, ref Message); }
                        Index = wbbmhj.odipdl(67);
                        break;
                    case 2:
                        // Ends the first loop without changing the counter when the remainder is
                        // large enough; otherwise it sets a new state.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3368) >= (ulong)wbbqdx.ivdtqr(77)) { Looping = false; }
                        else { Index = -11; }
                        break;
                    case 3:
                        // The only state in this loop that changes the counter; it XORs and then
                        // ends the loop.
                        pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3369);
                        Looping = false;
                        break;
                    default:
                        Index = wbbmhj.odipdl(68);
                        break;
                }
            }
            // pointless_number1 is a reduced copy used only for the hash below; the unreduced
            // counter is what gets forwarded.
            ulong pointless_number1 = pointless_number % (ulong)wbbqdx.ivdtqr(3370);
            int SkipNext = wbbnac.ycvtjf(113);
            // No case leaves this loop by break; it ends only through a return, either the
            // hand-off or the wbbqdx.ivdtqr(3) result.
            while (true)
            {
                SkipNext = SkipNext ^ wbbqdx.ivdtqr(2718);
                switch (SkipNext)
                {
                    case -144:
                        // Forwards when the text of pointless plus a suffix has at least
                        // wbbqdx.ivdtqr(20) characters; pointless stays 0 until the hash state has
                        // run.
                        if (string.Concat(pointless.ToString(), wbbqea.ivdtrb("", 59820)).ToArray().Count() >= wbbqdx.ivdtqr(20)) { return wbbolu<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, ref Message); }
                        SkipNext = -19;
                        break;
                    case -143:
                        // Message gets the counter formatted by a wbbqea.ivdtrb string; this text
                        // travels by ref to later stages and back to jntfko.
                        Message = string.Format(wbbqea.ivdtrb("", 62448), pointless_number);
                        SkipNext = -24;
                        break;
                    case -142:
                        SkipNext = -18;
                        break;
                    case -141:
                        // On .NET Core and later, string hash codes are randomized per process, so
                        // pointless can differ between runs for the same counter.
                        pointless = pointless_number1.ToString(wbbqea.ivdtrb("", 63424)).GetHashCode();
                        SkipNext = wbbocx.gjqvxc(87);
                        break;
                    case -140:
                        // Result is whether wbbqdx.ivdtqr(3) is nonzero; the remaining stages do
                        // not run.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        SkipNext = wbbnac.ycvtjf(113);
                        break;
                }
            }
        }
    }
    internal static class wbbolu<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Same layout as wbbolt&lt;b&gt;.Loop, but Message arrives by ref, so the earlier stage's
        /// text remains unless a state here overwrites it.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, ref string Message)
        {
            int pointless = 0;
            pointless_number = pointless_number % (ulong)wbbqdx.ivdtqr(3371);
            int Index = wbbqdx.ivdtqr(10);
            bool Looping = true;
            while (Looping)
            {
                Index = Index ^ wbbqdx.ivdtqr(311);
                // States here are read as Index minus 158 rather than plus an offset.
                switch (Index - 158)
                {
                    case 0:
                        // Threshold wbbqdx.ivdtqr(3332) decides the early hand-off to wbbolv<b>.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3332)) { return wbbolv<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, ref Message); }
                        Index = 5;
                        break;
                    case 1:
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3141) >= (ulong)wbbqdx.ivdtqr(29)) { Looping = false; }
                        else { Index = wbbqdx.ivdtqr(163); }
                        break;
                    case 2:
                        Index = 58;
                        break;
                    case 3:
                        // Changes the counter before the second loop, so a later forward passes
                        // the XORed value.
                        pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3372);
                        Looping = false;
                        break;
                    default:
                        Index = wbbqdx.ivdtqr(10);
                        break;
                }
            }
            ulong pointless_number1 = pointless_number % (ulong)wbbqdx.ivdtqr(197);
            // The seed for the second loop comes from wbbocx.gjqvxc(82), and the default case
            // returns to it.
            int SkipNext = wbbocx.gjqvxc(82);
            while (true)
            {
                SkipNext = SkipNext ^ wbbqdx.ivdtqr(2718);
                switch (SkipNext)
                {
                    case -155:
                        pointless = pointless_number1.ToString(wbbqea.ivdtrb("", 60094)).GetHashCode();
                        SkipNext = -12;
                        break;
                    case -154:
                        Message = string.Format(wbbqea.ivdtrb("", 62403), pointless_number);
                        SkipNext = -11;
                        break;
                    case -153:
                        // The next state is whatever ddgqen(83) returns, so this transition
                        // depends on that lookup.
                        SkipNext = ZXing.PDF417.PDF417EncodingOptions.ddgqen(83);
                        break;
                    case -152:
                        // Length test that decides the hand-off to wbbolv<b> from inside the
                        // second loop.
                        if (string.Concat(pointless.ToString(), wbbqea.ivdtrb("", 62814)).ToArray().Count() >= wbbqdx.ivdtqr(20)) { return wbbolv<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, ref Message); }
                        SkipNext = -6;
                        break;
                    case -151:
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        SkipNext = wbbocx.gjqvxc(82);
                        break;
                }
            }
        }
    }
    internal static class wbbolv<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Third stage of this layout; it forwards to wbbolw&lt;b&gt; or returns the
        /// wbbqdx.ivdtqr(3) result.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, ref string Message)
        {
            int pointless = 0;
            pointless_number = pointless_number % (ulong)wbbqdx.ivdtqr(3373);
            int Index = wbbmhj.odipdl(64);
            bool Looping = true;
            while (Looping)
            {
                Index = Index ^ wbbqdx.ivdtqr(307);
                switch (Index + 159)
                {
                    case 0:
                        Index = wbbmhj.odipdl(56);
                        break;
                    case 1:
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(2922) >= (ulong)wbbqdx.ivdtqr(9)) { Looping = false; }
                        else { Index = -3; }
                        break;
                    case 2:
                        // Threshold test for the early hand-off, reached as state 2 here rather
                        // than state 0 or 1.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3374)) { return wbbolw<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, ref Message); }
                        Index = -5;
                        break;
                    case 3:
                        pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3375);
                        Looping = false;
                        break;
                    default:
                        Index = wbbmhj.odipdl(64);
                        break;
                }
            }
            ulong pointless_number1 = pointless_number % (ulong)wbbqdx.ivdtqr(3376);
            // Unlike the other stages, the second loop here uses the same XOR mask as the first
            // and switches on the positive states 152 to 156.
            int SkipNext = wbbqdx.ivdtqr(9);
            while (true)
            {
                SkipNext = SkipNext ^ wbbqdx.ivdtqr(307);
                switch (SkipNext)
                {
                    case 152:
                        if (string.Concat(pointless.ToString(), wbbqea.ivdtrb("", 62937)).ToArray().Count() >= wbbqdx.ivdtqr(20)) { return wbbolw<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, ref Message); }
                        SkipNext = 3;
                        break;
                    case 153:
                        SkipNext = 0;
                        break;
                    case 154:
                        Message = string.Format(wbbqea.ivdtrb("", 61304), pointless_number);
                        // The state after setting Message is itself a lookup, wbbqdx.ivdtqr(29).
                        SkipNext = wbbqdx.ivdtqr(29);
                        break;
                    case 155:
                        pointless = pointless_number1.ToString(wbbqea.ivdtrb("", 59614)).GetHashCode();
                        SkipNext = 1;
                        break;
                    case 156:
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        SkipNext = wbbqdx.ivdtqr(9);
                        break;
                }
            }
        }
    }
    internal static class wbbolw<b> where b : wbboiz, new()
    {
        /// <summary>
        /// Last stage shown in this chain; every forward from it goes to wbbolx&lt;b&gt;.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, ref string Message)
        {
            int pointless = 0;
            pointless_number = pointless_number % (ulong)wbbqdx.ivdtqr(3377);
            int Index = ZXing.PDF417.PDF417EncodingOptions.ddgqen(89);
            bool Looping = true;
            while (Looping)
            {
                Index = Index ^ wbbqdx.ivdtqr(287);
                switch (Index + 145)
                {
                    case 0:
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(2042) >= (ulong)wbbqdx.ivdtqr(10)) { Looping = false; }
                        else { Index = -30; }
                        break;
                    case 1:
                        Index = -32;
                        break;
                    case 2:
                        // Message goes to wbbolx<b> as out, so that method must assign it and
                        // cannot read the text set by this or earlier stages.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3378)) { return wbbolx<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message); }
                        Index = wbbmhj.odipdl(53);
                        break;
                    case 3:
                        pointless_number = pointless_number ^ (ulong)wbbqdx.ivdtqr(3379);
                        Looping = false;
                        break;
                    default:
                        Index = ZXing.PDF417.PDF417EncodingOptions.ddgqen(89);
                        break;
                }
            }
            ulong pointless_number1 = pointless_number % (ulong)wbbqdx.ivdtqr(3380);
            // The seed for the second loop comes from wbbobs.iaevwf(125), and states are matched
            // directly from -146 to -142 without an offset.
            int SkipNext = wbbobs.iaevwf(125);
            while (true)
            {
                SkipNext = SkipNext ^ wbbqdx.ivdtqr(318);
                switch (SkipNext)
                {
                    case -146:
                        SkipNext = -11;
                        break;
                    case -145:
                        Message = string.Format(wbbqea.ivdtrb("", 61873), pointless_number);
                        SkipNext = -23;
                        break;
                    case -144:
                        pointless = pointless_number1.ToString(wbbqea.ivdtrb("", 59706)).GetHashCode();
                        SkipNext = wbbobs.iaevwf(118);
                        break;
                    case -143:
                        // Second hand-off point to wbbolx<b>, again passing Message as out.
                        if (string.Concat(pointless.ToString(), wbbqea.ivdtrb("", 58255)).ToArray().Count() >= wbbqdx.ivdtqr(20)) { return wbbolx<b>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message); }
                        SkipNext = -12;
                        break;
                    case -142:
                        // Result is whether wbbqdx.ivdtqr(3) is nonzero; the chain stops here
                        // without reaching wbbolx<b>.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        SkipNext = wbbobs.iaevwf(125);
                        break;
                }
            }
        }
    }
}
