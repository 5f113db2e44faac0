/*
 * Ten generic static classes each expose a Loop method with the same signature, and each hands its
 * arguments on only to the next class in a fixed chain, kytbpv to kytbpw and so on through kytbqe,
 * which passes to kytbqf. Every Loop first reduces pointless_number modulo a value fetched from
 * kytdkl.bpqynq. It then runs a switch-driven state loop in which the state variable is XORed with
 * another fetched value before each dispatch, so the branch that runs depends on those fetched
 * values rather than on the literals assigned. That loop either forwards the call or ends,
 * sometimes after XORing the number. A second state loop formats Message from the number, derives
 * a hash code from a remainder, may forward on a string-length test, and otherwise returns whether
 * kytdkl.bpqynq(3) is nonzero, while Key, Product and AssemblyBeingLicensed are only passed along
 * unchanged.
 */
using System;
using System.Linq;
using System.Reflection;
using DrabeRelCode;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// T must derive from kytbpn and have a public parameterless constructor; the body uses T only
    /// to close the generic type of kytbpw&lt;T&gt; when it forwards.
    /// </summary>
    internal static class kytbpv<T> where T : kytbpn, new()
    {
        /// <summary>
        /// Returns either whatever kytbpw&lt;T&gt;.Loop returns, with that callee setting Message,
        /// or the nonzero test on kytdkl.bpqynq(3), with Message left as set by the format step or
        /// still null if that step never ran.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            // Starts at 0, so if the length test runs before the hash step it measures the text
            // "0", one character plus the appended string.
            int hashCode = default;
            // Assigned before any branch so the out parameter is set on every path, including the
            // early forwarding returns.
            Message = null;
            // Every later comparison sees this reduced value; a fetched divisor of 0 throws
            // DivideByZeroException, and a negative int cast to ulong in an unchecked context
            // becomes at least 2^63, which leaves any smaller number unchanged.
            pointless_number %= (ulong) kytdkl.bpqynq(3158);
            // Seed for the first state loop; each pass XORs it with a fetched key and switches on
            // the result plus 222, so case 0 means the XORed value equals -222.
            int j = kyszfk.jngjvp(100);
            bool settled = false;
            // A literal assigned inside a case is not the next label: the next label is (literal
            // XOR key) + 222, and any result outside 0 to 3 falls to default, which reloads the
            // seed.
            while (!settled)
            {
                j ^= kytdkl.bpqynq(2519);
                switch (j + 222)
                {
                    case 0:
                        // Forwards to the next class once the reduced number reaches a fetched
                        // threshold; the callee receives the already reduced number, not the
                        // original argument.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3159))
                        {
                            return kytbpw<T>.Loop(pointless_number, Key, Product,
                                AssemblyBeingLicensed,
                                out Message);
                        }

                        j = kytcwz.xvitcx.keuqjc(139);
                        continue;
                    case 1:
                        // Ends the first loop without changing the number when its remainder
                        // modulo one fetched value is at least another fetched value.
                        if (pointless_number % (ulong) kytdkl.bpqynq(48) >= (ulong) kytdkl.bpqynq(29))
                        {
                            settled = true;
                            continue;
                        }

                        j = -8;
                        continue;
                    case 2:
                        j = -7;
                        continue;
                    case 3:
                        // Only this exit alters the number before the second phase, so pr and the
                        // formatted Message both depend on which exit ended the loop.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3160);
                        settled = true;
                        continue;
                    default:
                        j = kyszfk.jngjvp(100);
                        continue;
                }
            }

            // This remainder feeds only the hash step; the forwarding call and the Message text
            // still use the full pointless_number.
            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3161);
            // Second state loop: bb is XORed with a fetched key on each pass and switched on
            // directly, with no offset, so the literals assigned below again name states only
            // through that XOR.
            int bb = kytdkl.bpqynq(182);
            while (true)
            {
                bb ^= kytdkl.bpqynq(4159);
                switch (bb)
                {
                    case 218:
                        // Enumerable.ToArray copies the joined string into a char array and Count
                        // gives its length; an int prints as 1 to 11 characters, for example
                        // -2147483648 has 11, so reaching the fetched bound depends on hashCode.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 59233))).Count() >= kytdkl.bpqynq(20))
                            return kytbpw<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                        bb = 56;
                        continue;
                    case 219:
                        // Hash of pr formatted with a fetched format string; on .NET Core and
                        // later string.GetHashCode is randomized per process, so this value, and
                        // the length tested above, need not repeat between runs.
                        hashCode = pr.ToString(kytdko.bpqyoa("", 57614)).GetHashCode();
                        bb = 62;
                        continue;
                    // The reduced pointless_number becomes argument {0} of the format string
                    // fetched from kytdko.bpqyoa.
                    case 220: Message = string.Format(kytdko.bpqyoa("", 59268), pointless_number); bb = kytdkl.bpqynq(74); continue;
                    case 221:
                        bb = 57;
                        continue;
                    case 222:
                        // Reached only when nothing forwarded: true exactly when kytdkl.bpqynq(3)
                        // returns a nonzero value.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytdkl.bpqynq(182);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Same two-phase shape as kytbpv, with its own divisors, keys and case order, forwarding only
    /// to kytbpx&lt;T&gt;.
    /// </summary>
    internal static class kytbpw<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            // A number forwarded from kytbpv is reduced again here by a different fetched divisor,
            // so it can only stay the same or shrink.
            pointless_number %= (ulong) kytdkl.bpqynq(3162);
            int j = kytdkl.bpqynq(98);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(2892);
                // Dispatch is on the XORed state minus 230, so case 0 needs a state value of
                // exactly 230.
                switch (j - 230)
                {
                    case 0:
                        j = 7;
                        continue;
                    case 1:
                        // Settles without altering the number when this remainder test passes;
                        // otherwise the literal 8, once XORed, chooses the next case.
                        if (pointless_number % (ulong) kytdkl.bpqynq(3164) >= (ulong) kytdkl.bpqynq(63))
                        {
                            settled = true;
                            continue;
                        }

                        j = 8;
                        continue;
                    case 2:
                        // The threshold test that forwards to kytbpx, with the reduced number
                        // passed on.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3163))
                        {
                            return kytbpx<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = kytdkl.bpqynq(99);
                        continue;
                    case 3:
                        // Exit that XORs the number with a fetched value before the hash phase.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3165);
                        settled = true;
                        continue;
                    default:
                        j = kytdkl.bpqynq(98);
                        continue;
                }
            }

            // pr is taken from the number as left by whichever exit ran.
            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3166);
            int bb = kytdkl.bpqynq(118);
            while (true)
            {
                bb ^= kytdkl.bpqynq(3134);
                switch (bb)
                {
                    case 219:
                        Message = string.Format(kytdko.bpqyoa("", 62517), pointless_number);
                        bb = kytdkl.bpqynq(179);
                        continue;
                    case 220:
                        // Same length test as in kytbpv: at least one character of hash text plus
                        // the fetched string, compared with kytdkl.bpqynq(20).
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 62626))).Count() >= kytdkl.bpqynq(20))
                            return kytbpx<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                        bb = 60;
                        continue;
                    case 221:
                        bb = 58;
                        continue;
                    case 222:
                        // hashCode stays 0 until this case runs, so case order under the XOR
                        // decides which value the length test sees.
                        hashCode = pr.ToString(kytdko.bpqyoa("", 62996)).GetHashCode();
                        bb = 59;
                        continue;
                    case 223:
                        // Fallback result used only when neither forwarding test fired.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytdkl.bpqynq(118);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Third link in the chain; identical contract to kytbpw, forwarding only to kytbpy&lt;T&gt;.
    /// </summary>
    internal static class kytbpx<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3167);
            int j = kytdkl.bpqynq(186);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(2516);
                // Labels 0 to 3 match XORed state values 227 to 230.
                switch (j - 227)
                {
                    case 0:
                        j = 57;
                        continue;
                    case 1:
                        // Forwards when the reduced number reaches this threshold.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(2877))
                        {
                            return kytbpy<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = kytdkl.bpqynq(182);
                        continue;
                    case 2:
                        // Settle test; on failure the literal 60 leads, after XOR, to the next
                        // state.
                        if (pointless_number % (ulong) kytdkl.bpqynq(2492) >= (ulong) kytdkl.bpqynq(10))
                        {
                            settled = true;
                            continue;
                        }

                        j = 60;
                        continue;
                    case 3:
                        // Number XORed before the second phase, which changes both pr and Message.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3168);
                        settled = true;
                        continue;
                    default:
                        j = kytdkl.bpqynq(186);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3169);
            int bb = kytdkl.bpqynq(48);
            while (true)
            {
                bb ^= kytdkl.bpqynq(2892);
                switch (bb)
                {
                    case 229:
                        // Forwards to kytbpy when the joined text is long enough; otherwise the
                        // loop moves to the state derived from 6.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 58893))).Count() >= kytdkl.bpqynq(20))
                            return kytbpy<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                        bb = 6;
                        continue;
                    case 230:
                        // Hash of pr's formatted text; only this case writes hashCode.
                        hashCode = pr.ToString(kytdko.bpqyoa("", 60453)).GetHashCode();
                        bb = 4;
                        continue;
                    case 231:
                        // Message formatted with the reduced number; a later forward replaces it
                        // through the callee's out parameter.
                        Message = string.Format(kytdko.bpqyoa("", 58639), pointless_number);
                        bb = kytdkl.bpqynq(4);
                        continue;
                    case 232:
                        bb = 9;
                        continue;
                    case 233:
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytdkl.bpqynq(48);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Fourth link; same contract, forwarding only to kytbpy's successor kytbpz&lt;T&gt;.
    /// </summary>
    internal static class kytbpy<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3170);
            int j = kytdkl.bpqynq(117);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(2333);
                // Labels 0 to 3 match XORed state values 216 to 219.
                switch (j - 216)
                {
                    case 0:
                        j = 49;
                        continue;
                    case 1:
                        // Settle test; failing it assigns 50, which the next XOR turns into the
                        // following state.
                        if (pointless_number % (ulong) kytdkl.bpqynq(3172) >= (ulong) kytdkl.bpqynq(48))
                        {
                            settled = true;
                            continue;
                        }

                        j = 50;
                        continue;
                    case 2:
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3171))
                        {
                            // Forwarding when the reduced number reaches the fetched threshold.
                            return kytbpz<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = 48;
                        continue;
                    case 3:
                        // Only exit that changes the number before pr is taken.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3173);
                        settled = true;
                        continue;
                    default:
                        j = kytdkl.bpqynq(117);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3174);
            int bb = kytdkl.bpqynq(182);
            while (true)
            {
                bb ^= kytdkl.bpqynq(4157);
                switch (bb)
                {
                    case 219:
                        Message = string.Format(kytdko.bpqyoa("", 63442), pointless_number);
                        bb = 61;
                        continue;
                    case 220: bb = 62; continue;
                    case 221:
                        hashCode = pr.ToString(kytdko.bpqyoa("", 57517)).GetHashCode();
                        bb = 60;
                        continue;
                    case 222:
                        // Written as the inverse test: a short joined text continues the loop, and
                        // any length at or above the bound forwards, matching the >= form used in
                        // kytbpv.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 58342))).Count() < kytdkl.bpqynq(20))
                        {
                            bb = 57;
                            continue;
                        }

                        return kytbpz<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 223:
                        // Fallback boolean, true exactly when kytdkl.bpqynq(3) is nonzero.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytdkl.bpqynq(182);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Fifth link; same contract, forwarding only to kytbqa&lt;T&gt;.
    /// </summary>
    internal static class kytbpz<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3175);
            // Seed comes from kytark.pivhhg rather than kytdkl.bpqynq; with the +218 offset, case
            // 0 needs a XORed state of -218.
            int j = kytark.pivhhg(156);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(2892);
                switch (j + 218)
                {
                    case 0:
                        // Threshold test forwarding to kytbqa with the reduced number.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3176))
                        {
                            return kytbqa<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = -58;
                        continue;
                    case 1:
                        // Settle test leaving the number unchanged.
                        if (pointless_number % (ulong) kytdkl.bpqynq(3177) >= (ulong) kytdkl.bpqynq(4))
                        {
                            settled = true;
                            continue;
                        }

                        j = -56;
                        continue;
                    case 2:
                        j = -55;
                        continue;
                    case 3:
                        // Exit that XORs the number before the second phase.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3178);
                        settled = true;
                        continue;
                    default:
                        j = kytark.pivhhg(156);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3179);
            // bb uses the same seed call as j; since the labels run from -225 to -221, the state
            // must be negative after each XOR to match a case.
            int bb = kytark.pivhhg(156);
            while (true)
            {
                bb ^= kytdkl.bpqynq(3134);
                switch (bb)
                {
                    case -225:
                        Message = string.Format(kytdko.bpqyoa("", 58701), pointless_number);
                        bb = kytark.pivhhg(169);
                        continue;
                    case -224:
                        hashCode = pr.ToString(kytdko.bpqyoa("", 61615)).GetHashCode();
                        bb = -59;
                        continue;
                    case -223:
                        bb = -58;
                        continue;
                    case -222:
                        // Short text continues to the state from -8; otherwise the call forwards
                        // to kytbqa.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 58937))).Count() < kytdkl.bpqynq(20))
                        {
                            bb = -8;
                            continue;
                        }

                        return kytbqa<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case -221:
                        // Fallback result when no forward happened.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytark.pivhhg(156);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Sixth link; same contract, forwarding only to kytbqb&lt;T&gt;.
    /// </summary>
    internal static class kytbqa<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3180);
            // Seed from kytcwz.xvitcx.keuqjc; the +229 offset means case 0 needs a XORed state of
            // -229.
            int j = kytcwz.xvitcx.keuqjc(140);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(4159);
                switch (j + 229)
                {
                    case 0:
                        if (pointless_number % (ulong) kytdkl.bpqynq(3182) >= (ulong) kytdkl.bpqynq(4))
                        {
                            settled = true;
                            continue;
                        }

                        j = -6;
                        continue;
                    case 1:
                        j = -8;
                        continue;
                    case 2:
                        // When this threshold is not reached, j is reloaded from
                        // kyszfk.jngjvp(100) instead of a literal, then XORed on the next pass.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3181))
                        {
                            return kytbqb<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = kyszfk.jngjvp(100);
                        continue;
                    case 3:
                        // Exit that XORs the number before pr is taken.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3183);
                        settled = true;
                        continue;
                    default:
                        j = kytcwz.xvitcx.keuqjc(140);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3184);
            // Second loop seeded from kysyjs.wayemu; its labels -232 to -228 are matched only by
            // negative XORed states.
            int bb = kysyjs.wayemu(155);
            while (true)
            {
                bb ^= kytdkl.bpqynq(2956);
                switch (bb)
                {
                    case -232:
                        // Forwarding length test, as in the other links.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 58542))).Count() >= kytdkl.bpqynq(20))
                            return kytbqb<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                        bb = -60;
                        continue;
                    case -231:
                        bb = -58;
                        continue;
                    case -230:
                        hashCode = pr.ToString(kytdko.bpqyoa("", 59681)).GetHashCode();
                        bb = -57;
                        continue;
                    case -229:
                        Message = string.Format(kytdko.bpqyoa("", 58485), pointless_number);
                        bb = -61;
                        continue;
                    case -228:
                        // Fallback result when neither forwarding test fired.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kysyjs.wayemu(155);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Seventh link; same contract, forwarding only to kytbqc&lt;T&gt;.
    /// </summary>
    internal static class kytbqb<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3185);
            int j = kytdkl.bpqynq(161);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(4158);
                // Labels 0 to 3 match XORed state values 222 to 225.
                switch (j - 222)
                {
                    case 0:
                        // Threshold test forwarding to kytbqc.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3186))
                        {
                            return kytbqc<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = 10;
                        continue;
                    case 1:
                        j = kytdkl.bpqynq(164);
                        continue;
                    case 2:
                        if (pointless_number % (ulong) kytdkl.bpqynq(3187) >= (ulong) kytdkl.bpqynq(29))
                        {
                            settled = true;
                            continue;
                        }

                        j = 11;
                        continue;
                    case 3:
                        // Exit that XORs the number before the second phase.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3188);
                        settled = true;
                        continue;
                    default:
                        j = kytdkl.bpqynq(161);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3189);
            int bb = kytdkl.bpqynq(9);
            while (true)
            {
                bb ^= kytdkl.bpqynq(2333);
                switch (bb)
                {
                    case 233:
                        Message = string.Format(kytdko.bpqyoa("", 60795), pointless_number);
                        bb = 4;
                        continue;
                    case 234:
                        bb = kytdkl.bpqynq(20);
                        continue;
                    case 235:
                        hashCode = pr.ToString(kytdko.bpqyoa("", 59446)).GetHashCode();
                        bb = 5;
                        continue;
                    case 236:
                        // A short joined text sets bb to 0, whose XOR with the key picks the next
                        // state; otherwise the call forwards.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 61180))).Count() < kytdkl.bpqynq(20))
                        {
                            bb = 0; continue;
                        }

                        return kytbqc<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    // Fallback result, true when kytdkl.bpqynq(3) is nonzero.
                    case 237: return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytdkl.bpqynq(9);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Eighth link; same contract, forwarding only to kytbqd&lt;T&gt;.
    /// </summary>
    internal static class kytbqc<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3190);
            int j = kytdkl.bpqynq(118);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(4156);
                // Labels 0 to 3 match XORed state values 216 to 219.
                switch (j - 216)
                {
                    case 0:
                        if (pointless_number % (ulong) kytdkl.bpqynq(3192) >= (ulong) kytdkl.bpqynq(9))
                        {
                            settled = true;
                            continue;
                        }

                        j = 56;
                        continue;
                    case 1:
                        j = kytdkl.bpqynq(74);
                        continue;
                    case 2:
                        // Threshold test forwarding to kytbqd with the reduced number.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3191))
                        {
                            return kytbqd<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = 59;
                        continue;
                    case 3:
                        // Exit that XORs the number before pr is computed.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3193);
                        settled = true;
                        continue;
                    default:
                        j = kytdkl.bpqynq(118);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(2655);
            int bb = kytdkl.bpqynq(29);
            while (true)
            {
                bb ^= kytdkl.bpqynq(4159);
                switch (bb)
                {
                    case 222:
                        // Forwards when the joined text reaches the fetched bound; otherwise the
                        // next state comes from kytdkl.bpqynq(10) after the XOR.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 60836))).Count() >= kytdkl.bpqynq(20))
                            return kytbqd<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                        bb = kytdkl.bpqynq(10);
                        continue;
                    case 223: bb = 59; continue;
                    case 224:
                        Message = string.Format(kytdko.bpqyoa("", 63206), pointless_number);
                        bb = 6;
                        continue;
                    case 225:
                        hashCode = pr.ToString(kytdko.bpqyoa("", 62952)).GetHashCode();
                        bb = 58;
                        continue;
                    case 226:
                        // Fallback result when nothing forwarded.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytdkl.bpqynq(29);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Ninth link; same contract, forwarding only to kytbqe&lt;T&gt;.
    /// </summary>
    internal static class kytbqd<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3194);
            // Seed from kytckt.ykfdbi; with the +227 offset, case 0 needs a XORed state of -227.
            int j = kytckt.ykfdbi(104);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(4158);
                switch (j + 227)
                {
                    case 0:
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3195))
                        {
                            return kytbqe<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = -12;
                        continue;
                    case 1:
                        // On failure the next j comes from kytark.pivhhg(159) rather than a
                        // literal.
                        if (pointless_number % (ulong) kytdkl.bpqynq(3196) >= (ulong) kytdkl.bpqynq(81))
                        {
                            settled = true;
                            continue;
                        }

                        j = kytark.pivhhg(159);
                        continue;
                    case 2:
                        j = -11;
                        continue;
                    case 3:
                        // Exit that XORs the number before the hash phase.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3197);
                        settled = true;
                        continue;
                    default:
                        j = kytckt.ykfdbi(104);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3198);
            int bb = kytark.pivhhg(169);
            while (true)
            {
                bb ^= kytdkl.bpqynq(2512);
                switch (bb)
                {
                    case -229:
                        Message = string.Format(kytdko.bpqyoa("", 61581), pointless_number);
                        bb = -57;
                        continue;
                    case -228:
                        hashCode = pr.ToString(kytdko.bpqyoa("", 62911)).GetHashCode();
                        bb = kytark.pivhhg(167);
                        continue;
                    case -227:
                        bb = -59;
                        continue;
                    case -226:
                        // A short text continues the loop; otherwise the call forwards to kytbqe.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 62038))).Count() < kytdkl.bpqynq(20))
                        {
                            bb = -61;
                            continue;
                        }

                        return kytbqe<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case -225:
                        // Fallback result when no forward happened.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytark.pivhhg(169);
                        continue;
                }
            }
        }
    }
    /// <summary>
    /// Tenth link; same contract, forwarding only to kytbqf&lt;T&gt;.
    /// </summary>
    internal static class kytbqe<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hashCode = default;
            Message = null;
            pointless_number %= (ulong) kytdkl.bpqynq(3199);
            int j = kytdkl.bpqynq(110);
            bool settled = false;
            while (!settled)
            {
                j ^= kytdkl.bpqynq(3890);
                // Labels 0 to 3 match XORed state values 233 to 236.
                switch (j - 233)
                {
                    case 0:
                        j = kytdkl.bpqynq(81);
                        continue;
                    case 1:
                        // Threshold test forwarding to kytbqf with the reduced number.
                        if (pointless_number >= (ulong) kytdkl.bpqynq(3200))
                        {
                            return kytbqf<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        }

                        j = 14;
                        continue;
                    case 2:
                        if (pointless_number % (ulong) kytdkl.bpqynq(3201) >= (ulong) kytdkl.bpqynq(29))
                        {
                            settled = true;
                            continue;
                        }

                        j = 9;
                        continue;
                    case 3:
                        // Exit that XORs the number before pr is taken.
                        pointless_number ^= (ulong) kytdkl.bpqynq(3202);
                        settled = true;
                        continue;
                    default:
                        j = kytdkl.bpqynq(110);
                        continue;
                }
            }

            ulong pr = pointless_number % (ulong) kytdkl.bpqynq(3203);
            // Labels -223 to -219 are matched only when bb is negative after XOR with the fetched
            // key.
            int bb = kytark.pivhhg(164);
            while (true)
            {
                bb ^= kytdkl.bpqynq(4156);
                switch (bb)
                {
                    case -223:
                        hashCode = pr.ToString(kytdko.bpqyoa("", 62883)).GetHashCode();
                        bb = -64;
                        continue;
                    case -222:
                        Message = string.Format(kytdko.bpqyoa("", 59114), pointless_number);
                        bb = -58;
                        continue;
                    case -221:
                        // A short joined text continues to the state from -63; otherwise the call
                        // forwards to kytbqf.
                        if (Enumerable.ToArray(string.Concat(hashCode.ToString(), kytdko.bpqyoa("", 59991))).Count() < kytdkl.bpqynq(20))
                        {
                            bb = -63;
                            continue;
                        }

                        return kytbqf<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case -220:
                        // Reloads bb from a different kytark.pivhhg argument than the seed, so
                        // this case leads to a state separate from the default restart.
                        bb = kytark.pivhhg(156);
                        continue;
                    case -219:
                        // Fallback result, true exactly when kytdkl.bpqynq(3) is nonzero.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        bb = kytark.pivhhg(164);
                        continue;
                }
            }
        }
    }
}
