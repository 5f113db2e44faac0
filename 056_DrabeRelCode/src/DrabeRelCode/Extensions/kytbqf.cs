/*
 * Defines ten generic static classes, kytbqf through kytbqo, each with a Loop method that takes
 * the same arguments and either returns a flag or passes every argument unchanged to the next
 * class's Loop (kytbqf to kytbqg, and so on, with kytbqo passing to kytbqp). Each Loop reduces
 * pointless_number modulo a looked-up value, then runs two switch loops whose state is XORed each
 * pass with values from kytdkl.bpqynq. Along the way it may derive a remainder, hash its formatted
 * text, fill Message from a format string returned by kytdko.bpqyoa, or hand off. Key, Product and
 * AssemblyBeingLicensed are never read in any of these methods; they are only forwarded.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// The type parameter a, bound to kytbpn with a public parameterless constructor, is never used
    /// in the body except as the type argument when handing off to kytbqg&lt;a&gt;.
    /// </summary>
    internal static class kytbqf<a> where a : kytbpn, new()
    {
        /// <summary>
        /// Returns either kytdkl.bpqynq(3) != 0 or whatever the next class's Loop returns, and in
        /// the second case Message is the one that call produced.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            // Assigning null first meets the out-parameter rule on every path, so Message stays
            // null unless the formatting state runs before the method returns.
            Message = null;
            // If the lookup returns zero, this modulo throws DivideByZeroException. A negative int
            // cast to ulong in an unchecked context becomes a very large divisor, so the value
            // passes through unchanged.
            pointless_number %= (ulong)kytdkl.bpqynq(3204);
            int num = kytdkl.bpqynq(78);
            while (true)
            {
                // The XOR runs at the top of every pass, including right after a case assigns num
                // and continues, so the next case matched is that literal XOR the looked-up value,
                // not the literal itself.
                num ^= kytdkl.bpqynq(4158);
                // The offset maps num to case labels: with num - 231, case 0 matches num 231 and
                // case 3 matches num 234. Any other value goes to the default case.
                switch (num - 231)
                {
                    case 0:
                        // Handing off returns at once, so no later step of this method runs and
                        // the callee resets Message to null itself.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3205))
                        {
                            return kytbqg<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = kytdkl.bpqynq(9);
                        continue;
                    case 1:
                        // This break only leaves the switch. The break after the switch then ends
                        // the while loop, so the first loop finishes with pointless_number
                        // unchanged.
                        if (pointless_number % (ulong)kytdkl.bpqynq(243) >= (ulong)kytdkl.bpqynq(63))
                        {
                            break;
                        }
                        num = 0;
                        continue;
                    case 2:
                        num = 3;
                        continue;
                    case 3:
                        // This is the other way out of the first loop, and here pointless_number
                        // is XORed before leaving. Every later remainder, message and hand-off
                        // therefore sees the changed value.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3206);
                        break;
                    default:
                        // Resetting to the starting value means the next pass applies the same XOR
                        // again and re-enters the state that the first pass reached.
                        num = kytdkl.bpqynq(78);
                        continue;
                }
                break;
            }
            // num2 is taken from pointless_number as it stands after the first loop, so it
            // reflects the XOR in case 3 whenever that exit was taken.
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(3207);
            int i = kytdkl.bpqynq(108);
            while (true)
            {
                i ^= kytdkl.bpqynq(2516);
                // Unlike the first loop, this switch matches i directly with no offset, so the
                // labels 227 to 231 are the XORed state values themselves.
                switch (i)
                {
                    case 227:
                        // Counting the array from ToArray gives the string's character count.
                        // Because sum starts at 0, reaching this state before the hash state
                        // measures the text "0" joined with the looked-up string.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 60182))) >= kytdkl.bpqynq(20))
                        {
                            return kytbqg<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        i = kytdkl.bpqynq(182);
                        continue;
                    case 228:
                        i = 62;
                        continue;
                    case 229:
                        // string.Format throws FormatException if the looked-up format refers to
                        // any argument index other than 0, since only pointless_number is
                        // supplied.
                        Message = string.Format(kytdko.bpqyoa("", 59930), pointless_number);
                        i = 61;
                        continue;
                    case 230:
                        // string.GetHashCode is not guaranteed to be stable across processes or
                        // runtimes, so sum, and the length tested from its text, can differ from
                        // run to run for the same num2.
                        sum = num2.ToString(kytdko.bpqyoa("", 61319)).GetHashCode();
                        i = 57;
                        continue;
                    case 231:
                        // This is the only return that does not hand off, and its result depends
                        // only on what the lookup returns, not on any argument.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytdkl.bpqynq(108);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Has the same shape as kytbqf but uses its own lookup indices, and it hands off to
    /// kytbqh&lt;a&gt;.
    /// </summary>
    internal static class kytbqg<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3208);
            // The starting state comes from kyszfk.jngjvp rather than kytdkl, and the default case
            // reloads it from there.
            int num = kyszfk.jngjvp(98);
            while (true)
            {
                num ^= kytdkl.bpqynq(1760);
                // With num + 231, case 0 matches num -231 and case 3 matches num -228.
                switch (num + 231)
                {
                    case 0:
                        num = -7;
                        continue;
                    case 1:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3209))
                        {
                            return kytbqh<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = -5;
                        continue;
                    case 2:
                        // When the remainder is below the threshold, the next state is loaded from
                        // kytckt.ykfdbi instead of a literal, and it is still XORed on the next
                        // pass.
                        if (pointless_number % (ulong)kytdkl.bpqynq(2630) >= (ulong)kytdkl.bpqynq(29))
                        {
                            break;
                        }
                        num = kytckt.ykfdbi(108);
                        continue;
                    case 3:
                        // Here too, XORing before the exit changes the value that num2, Message
                        // and any hand-off will use.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3210);
                        break;
                    default:
                        num = kyszfk.jngjvp(98);
                        continue;
                }
                break;
            }
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(3211);
            int i = kytdkl.bpqynq(15);
            while (true)
            {
                i ^= kytdkl.bpqynq(3346);
                switch (i)
                {
                    case 224:
                        Message = string.Format(kytdko.bpqyoa("", 62943), pointless_number);
                        i = 12;
                        continue;
                    case 225:
                        i = 9;
                        continue;
                    case 226:
                        sum = num2.ToString(kytdko.bpqyoa("", 59156)).GetHashCode();
                        i = 11;
                        continue;
                    case 227:
                        // The test is written the other way round from kytbqf: a short result
                        // keeps looping, and only a length at or above the looked-up bound hands
                        // off.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 59012))) < kytdkl.bpqynq(20))
                        {
                            i = 8;
                            continue;
                        }
                        return kytbqh<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 228:
                        // Returns a flag chosen only by the lookup, with Message whatever the
                        // formatting state left, or null.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytdkl.bpqynq(15);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Another link in the chain with the same two-loop shape, handing off to kytbqi&lt;a&gt;.
    /// </summary>
    internal static class kytbqh<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3212);
            int num = kyszfk.jngjvp(105);
            while (true)
            {
                num ^= kytdkl.bpqynq(2519);
                // With num + 229, case 0 matches num -229. Here case 1 holds the remainder test
                // and case 2 holds the hand-off, the reverse of kytbqg.
                switch (num + 229)
                {
                    case 0:
                        num = -58;
                        continue;
                    case 1:
                        // A remainder at or above the threshold leaves the first loop without the
                        // XOR in case 3.
                        if (pointless_number % (ulong)kytdkl.bpqynq(3214) >= (ulong)kytdkl.bpqynq(9))
                        {
                            break;
                        }
                        num = kyszfk.jngjvp(107);
                        continue;
                    case 2:
                        // Values at or above this bound skip the rest of the method and return
                        // kytbqi's result.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3213))
                        {
                            return kytbqi<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = -63;
                        continue;
                    case 3:
                        pointless_number ^= (ulong)kytdkl.bpqynq(3215);
                        break;
                    default:
                        num = kyszfk.jngjvp(105);
                        continue;
                }
                break;
            }
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(3216);
            int i = kytdkl.bpqynq(3);
            while (true)
            {
                i ^= kytdkl.bpqynq(1760);
                switch (i)
                {
                    case 223:
                        i = 63;
                        continue;
                    case 224:
                        // The hash replaces sum's starting 0, so the length test in case 225
                        // depends on whether this state runs first.
                        sum = num2.ToString(kytdko.bpqyoa("", 61556)).GetHashCode();
                        i = 1;
                        continue;
                    case 225:
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 60035))) < kytdkl.bpqynq(20))
                        {
                            i = kytdkl.bpqynq(9);
                            continue;
                        }
                        return kytbqi<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 226:
                        // Message is set but not returned here. It survives only if a later state
                        // returns the flag directly rather than handing off, since kytbqi resets
                        // it.
                        Message = string.Format(kytdko.bpqyoa("", 58794), pointless_number);
                        i = 3;
                        continue;
                    case 227:
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytdkl.bpqynq(3);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Same two-loop shape, with starting states from kytckt.ykfdbi, handing off to
    /// kytbqj&lt;a&gt;.
    /// </summary>
    internal static class kytbqi<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3217);
            int num = kytckt.ykfdbi(109);
            while (true)
            {
                num ^= kytdkl.bpqynq(2892);
                // With num + 230, case 0 matches num -230 and case 2 holds the hand-off test.
                switch (num + 230)
                {
                    case 0:
                        num = -5;
                        continue;
                    case 1:
                        if (pointless_number % (ulong)kytdkl.bpqynq(3219) >= (ulong)kytdkl.bpqynq(99))
                        {
                            break;
                        }
                        num = kytckt.ykfdbi(108);
                        continue;
                    case 2:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3218))
                        {
                            return kytbqj<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = -6;
                        continue;
                    case 3:
                        // This is the only step in the first loop that changes pointless_number
                        // after the initial modulo.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3220);
                        break;
                    default:
                        num = kytckt.ykfdbi(109);
                        continue;
                }
                break;
            }
            // The divisor comes from a lookup index outside this class's otherwise consecutive
            // run, but it is used the same way.
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(3182);
            int i = kytdkl.bpqynq(20);
            while (true)
            {
                i ^= kytdkl.bpqynq(2514);
                switch (i)
                {
                    case 217:
                        Message = string.Format(kytdko.bpqyoa("", 60694), pointless_number);
                        i = kytdkl.bpqynq(10);
                        continue;
                    case 218:
                        sum = num2.ToString(kytdko.bpqyoa("", 61283)).GetHashCode();
                        i = 2;
                        continue;
                    case 219:
                        // A length below the bound sends the state to literal 0, which the next
                        // pass XORs into a real case value.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 57835))) < kytdkl.bpqynq(20))
                        {
                            i = 0;
                            continue;
                        }
                        return kytbqj<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 220:
                        i = 5;
                        continue;
                    case 221:
                        // Returns the looked-up flag directly.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytdkl.bpqynq(20);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Same shape, handing off to kytbqk&lt;a&gt;, with its starting state from kytark.pivhhg.
    /// </summary>
    internal static class kytbqj<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3221);
            int num = kytark.pivhhg(156);
            while (true)
            {
                num ^= kytdkl.bpqynq(3877);
                // With num + 224, case 0 holds the remainder test and case 1 holds the hand-off.
                switch (num + 224)
                {
                    case 0:
                        if (pointless_number % (ulong)kytdkl.bpqynq(3223) >= (ulong)kytdkl.bpqynq(10))
                        {
                            break;
                        }
                        num = -59;
                        continue;
                    case 1:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3222))
                        {
                            return kytbqk<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = kytark.pivhhg(167);
                        continue;
                    case 2:
                        num = -60;
                        continue;
                    case 3:
                        pointless_number ^= (ulong)kytdkl.bpqynq(3224);
                        break;
                    default:
                        num = kytark.pivhhg(156);
                        continue;
                }
                break;
            }
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(3225);
            // The second loop starts from a value read through kytcwz.xvitcx.keuqjc, so its case
            // labels are negative, -223 to -219.
            int i = kytcwz.xvitcx.keuqjc(140);
            while (true)
            {
                i ^= kytdkl.bpqynq(2519);
                switch (i)
                {
                    case -223:
                        // Written like kytbqf: a length at or above the bound returns at once
                        // through kytbqk.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 60101))) >= kytdkl.bpqynq(20))
                        {
                            return kytbqk<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        i = -2;
                        continue;
                    case -222:
                        i = -1;
                        continue;
                    case -221:
                        Message = string.Format(kytdko.bpqyoa("", 57570), pointless_number);
                        // The next state comes from kysyjs.wayemu rather than a literal, and it is
                        // XORed on the next pass like the rest.
                        i = kysyjs.wayemu(128);
                        continue;
                    case -220:
                        sum = num2.ToString(kytdko.bpqyoa("", 63516)).GetHashCode();
                        i = -4;
                        continue;
                    case -219:
                        // Direct return of the looked-up flag.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytcwz.xvitcx.keuqjc(140);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Same shape, handing off to kytbql&lt;a&gt;.
    /// </summary>
    internal static class kytbqk<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3226);
            int num = kytckt.ykfdbi(109);
            while (true)
            {
                num ^= kytdkl.bpqynq(2521);
                // With num + 220, case 0 matches num -220 and case 3 matches num -217.
                switch (num + 220)
                {
                    case 0:
                        // A state reached through kyszfk.jngjvp feeds the next pass here, while
                        // the others use literals.
                        num = kyszfk.jngjvp(100);
                        continue;
                    case 1:
                        if (pointless_number % (ulong)kytdkl.bpqynq(3228) >= (ulong)kytdkl.bpqynq(4))
                        {
                            break;
                        }
                        num = -4;
                        continue;
                    case 2:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3227))
                        {
                            return kytbql<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = -2;
                        continue;
                    case 3:
                        pointless_number ^= (ulong)kytdkl.bpqynq(3229);
                        break;
                    default:
                        num = kytckt.ykfdbi(109);
                        continue;
                }
                break;
            }
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(3230);
            int i = kytark.pivhhg(163);
            while (true)
            {
                i ^= kytdkl.bpqynq(2514);
                switch (i)
                {
                    case -232:
                        // Case -232 computes the hash from num2 with a looked-up format, in the
                        // same way as the other classes.
                        sum = num2.ToString(kytdko.bpqyoa("", 57777)).GetHashCode();
                        i = -62;
                        continue;
                    case -231:
                        Message = string.Format(kytdko.bpqyoa("", 59373), pointless_number);
                        i = kysyjs.wayemu(155);
                        continue;
                    case -230:
                        i = -61;
                        continue;
                    case -229:
                        // A short text loops again, and otherwise kytbql's result is returned.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 63040))) < kytdkl.bpqynq(20))
                        {
                            i = -64;
                            continue;
                        }
                        return kytbql<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case -228:
                        // Direct return of the looked-up flag.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytark.pivhhg(163);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Same shape, handing off to kytbqm&lt;a&gt;.
    /// </summary>
    internal static class kytbql<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            // The modulus here comes from a small lookup index, unlike the nearby indices the
            // other classes use, but the zero and negative-divisor rules above still apply.
            pointless_number %= (ulong)kytdkl.bpqynq(22);
            int num = kytdkl.bpqynq(118);
            while (true)
            {
                num ^= kytdkl.bpqynq(2892);
                // With num - 216, case 0 holds the hand-off test, which matches num 216.
                switch (num - 216)
                {
                    case 0:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3231))
                        {
                            return kytbqm<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = kytdkl.bpqynq(183);
                        continue;
                    case 1:
                        num = 56;
                        continue;
                    case 2:
                        if (pointless_number % (ulong)kytdkl.bpqynq(3232) >= (ulong)kytdkl.bpqynq(63))
                        {
                            break;
                        }
                        num = 58;
                        continue;
                    case 3:
                        // This XOR runs only when case 3 is reached, and it decides the value that
                        // every later step sees.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3233);
                        break;
                    default:
                        num = kytdkl.bpqynq(118);
                        continue;
                }
                break;
            }
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(3234);
            int i = kyszfk.jngjvp(113);
            while (true)
            {
                // The second loop's state is XORed with a different lookup value from the first
                // loop's, so the literals assigned in each loop are not interchangeable.
                i ^= kytdkl.bpqynq(4159);
                switch (i)
                {
                    case -217:
                        i = -61;
                        continue;
                    case -216:
                        Message = string.Format(kytdko.bpqyoa("", 62327), pointless_number);
                        i = -49;
                        continue;
                    case -215:
                        sum = num2.ToString(kytdko.bpqyoa("", 57783)).GetHashCode();
                        i = -50;
                        continue;
                    case -214:
                        // A short text loops again, and otherwise kytbqm's result is returned.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 59708))) < kytdkl.bpqynq(20))
                        {
                            i = kyszfk.jngjvp(96);
                            continue;
                        }
                        return kytbqm<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case -213:
                        // Direct return of the looked-up flag.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kyszfk.jngjvp(113);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Same shape, handing off to kytbqn&lt;a&gt;.
    /// </summary>
    internal static class kytbqm<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3235);
            int num = kytdkl.bpqynq(108);
            while (true)
            {
                num ^= kytdkl.bpqynq(3877);
                // With num - 217, case 1 holds the hand-off test and case 2 holds the remainder
                // test.
                switch (num - 217)
                {
                    case 0:
                        num = 63;
                        continue;
                    case 1:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3236))
                        {
                            return kytbqn<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = kytdkl.bpqynq(119);
                        continue;
                    case 2:
                        if (pointless_number % (ulong)kytdkl.bpqynq(3237) >= (ulong)kytdkl.bpqynq(29))
                        {
                            break;
                        }
                        num = 58;
                        continue;
                    case 3:
                        pointless_number ^= (ulong)kytdkl.bpqynq(3238);
                        break;
                    default:
                        num = kytdkl.bpqynq(108);
                        continue;
                }
                break;
            }
            // num2 is the remainder of the possibly XORed pointless_number.
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(2326);
            int i = kytdkl.bpqynq(183);
            while (true)
            {
                i ^= kytdkl.bpqynq(4154);
                switch (i)
                {
                    case 229:
                        sum = num2.ToString(kytdko.bpqyoa("", 59264)).GetHashCode();
                        i = 57;
                        continue;
                    case 230:
                        i = 56;
                        continue;
                    case 231:
                        // A short text loops again, and otherwise kytbqn's result is returned.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 61681))) < kytdkl.bpqynq(20))
                        {
                            i = 54;
                            continue;
                        }
                        return kytbqn<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 232:
                        Message = string.Format(kytdko.bpqyoa("", 58712), pointless_number);
                        i = kytdkl.bpqynq(166);
                        continue;
                    case 233:
                        // Direct return of the looked-up flag.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytdkl.bpqynq(183);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Same shape, handing off to kytbqo&lt;a&gt;.
    /// </summary>
    internal static class kytbqn<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3239);
            int num = kytdkl.bpqynq(186);
            while (true)
            {
                num ^= kytdkl.bpqynq(4155);
                // With num - 226, case 0 matches num 226 and holds the hand-off test.
                switch (num - 226)
                {
                    case 0:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3240))
                        {
                            return kytbqo<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = 56;
                        continue;
                    case 1:
                        num = 63;
                        continue;
                    case 2:
                        if (pointless_number % (ulong)kytdkl.bpqynq(3241) >= (ulong)kytdkl.bpqynq(98))
                        {
                            break;
                        }
                        num = 57;
                        continue;
                    case 3:
                        pointless_number ^= (ulong)kytdkl.bpqynq(3242);
                        break;
                    default:
                        num = kytdkl.bpqynq(186);
                        continue;
                }
                break;
            }
            // The divisor reuses index 1760, which other classes use as an XOR key. Only the
            // returned value matters here.
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(1760);
            int i = kyszfk.jngjvp(96);
            while (true)
            {
                i ^= kytdkl.bpqynq(2333);
                switch (i)
                {
                    case -222:
                        // A length at or above the bound returns kytbqo's result at once.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 63433))) >= kytdkl.bpqynq(20))
                        {
                            return kytbqo<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        i = -54;
                        continue;
                    case -221:
                        Message = string.Format(kytdko.bpqyoa("", 63220), pointless_number);
                        i = -49;
                        continue;
                    case -220:
                        i = -51;
                        continue;
                    case -219:
                        // The next state after hashing comes from kytark.pivhhg and is XORed on
                        // the following pass.
                        sum = num2.ToString(kytdko.bpqyoa("", 63633)).GetHashCode();
                        i = kytark.pivhhg(166);
                        continue;
                    case -218:
                        // Direct return of the looked-up flag.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kyszfk.jngjvp(96);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// The last class here, handing off to kytbqp&lt;a&gt; with the same arguments.
    /// </summary>
    internal static class kytbqo<a> where a : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int sum = 0;
            Message = null;
            pointless_number %= (ulong)kytdkl.bpqynq(3243);
            int num = kysyjs.wayemu(128);
            while (true)
            {
                num ^= kytdkl.bpqynq(4159);
                // With num + 228, case 0 matches num -228 and holds the hand-off test.
                switch (num + 228)
                {
                    case 0:
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3244))
                        {
                            return kytbqp<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        num = kyszfk.jngjvp(98);
                        continue;
                    case 1:
                        num = -7;
                        continue;
                    case 2:
                        if (pointless_number % (ulong)kytdkl.bpqynq(3245) >= (ulong)kytdkl.bpqynq(15))
                        {
                            break;
                        }
                        num = -5;
                        continue;
                    case 3:
                        // XORing here before leaving changes the value that num2 and the message
                        // are built from.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3246);
                        break;
                    default:
                        num = kysyjs.wayemu(128);
                        continue;
                }
                break;
            }
            ulong num2 = pointless_number % (ulong)kytdkl.bpqynq(246);
            int i = kytdkl.bpqynq(63);
            while (true)
            {
                i ^= kytdkl.bpqynq(1760);
                switch (i)
                {
                    case 232:
                        i = kytdkl.bpqynq(4);
                        continue;
                    case 233:
                        // A length at or above the bound hands off to kytbqp, and otherwise the
                        // state moves to literal 10, which the next pass XORs.
                        if (Enumerable.Count(Enumerable.ToArray(sum.ToString() + kytdko.bpqyoa("", 61547))) >= kytdkl.bpqynq(20))
                        {
                            return kytbqp<a>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }
                        i = 10;
                        continue;
                    case 234:
                        Message = string.Format(kytdko.bpqyoa("", 62781), pointless_number);
                        i = 12;
                        continue;
                    case 235:
                        sum = num2.ToString(kytdko.bpqyoa("", 59299)).GetHashCode();
                        i = 9;
                        continue;
                    case 236:
                        // Direct return of the looked-up flag, with Message left as the formatting
                        // state set it, or null.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        i = kytdkl.bpqynq(63);
                        continue;
                }
            }
        }
    }
}
