/*
 * Twenty-three static classes form a fixed chain in which each Evaluate reduces an unsigned value
 * by a modulus from the orrbkn.jcomog lookup, tests it against a bound, may flip bits with an XOR,
 * and then formats and hashes the value to decide whether to stop with a formatted result. A step
 * that does not stop hands its reduced value, together with the untouched input and options, to
 * the next step, and the last step hands off to orrayo.kdwapf. The value threaded through the
 * calls is the only state the steps share, so each step's outcome depends on every earlier step's
 * arithmetic. Integer constants come from orrbkn.jcomog and format and suffix strings from
 * orrbkm.jcomod, both indexed by fixed numbers. System.Linq is imported only for the ToArray and
 * Count calls on strings.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First link of the chain; its fallthrough calls ChainStep02, and nothing in this file calls
    /// it, so outside code enters the chain here.
    /// </summary>
    internal static class ChainStep01
    {
        /// <summary>
        /// Returns the flag and formatted text from the first step whose checks pass, or whatever
        /// the rest of the chain returns. The out parameter is assigned on both paths, by the
        /// format call or by the forwarded call. No step in this file reads input or options; each
        /// step only forwards them.
        /// </summary>
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            // Reducing first keeps value strictly below the modulus for the bound test that
            // follows; with a modulus of 100, a value of 1234 becomes 34. The lookup is cast
            // through long before ulong, so a negative entry wraps to a huge modulus, and a zero
            // entry throws DivideByZeroException.
            value %= (ulong)(long)orrbkn.jcomog(662);
            // Value is already below the modulus, so a bound at or above the modulus lets every
            // value in. With the modulus 100 above and a bound of 40, the reduced 34 enters the
            // branch, while 56 would go straight to ChainStep02.
            if (value < (ulong)(long)orrbkn.jcomog(663))
            {
                // A second, smaller remainder chooses which values get their bits flipped; that
                // remainder is not kept, so only the XOR below changes value.
                if (value % (ulong)(long)orrbkn.jcomog(664) < (ulong)(long)orrbkn.jcomog(4))
                {
                    // The XOR can lift value back above this step's modulus, for instance 34 XOR
                    // 64 gives 98. Nothing clamps it here; the next step's own modulus reduces it
                    // again.
                    value ^= (ulong)orrbkn.jcomog(665);
                }

                // The hashed text is a third remainder rendered with a format string from
                // orrbkm.jcomod; an invalid format string makes ulong.ToString throw
                // FormatException. string.GetHashCode is not promised to be stable across
                // processes or runtimes, so the hash, and with it the branch below, need not
                // repeat from one run to the next.
                var hash = (value % (ulong)(long)orrbkn.jcomog(666)).ToString(orrbkm.jcomod(56984))
                                                                                    .GetHashCode();
                // The test counts the characters of the hash's decimal text plus a suffix string.
                // An int renders as 1 to 11 characters, so a hash of -12345 gives six, and with a
                // three-character suffix the total of nine is compared with the lookup at index 3.
                if (string.Concat(hash.ToString(), orrbkm.jcomod(57197)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    // The returned text is built from the reduced and possibly XORed value, not
                    // from the argument the caller passed in.
                    result = string.Format(orrbkm.jcomod(57210), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    // Every step returns this same expression, true only when the lookup at index
                    // 1 is nonzero.
                    return orrbkn.jcomog(1) != 0;
                }
            }

            // Forwarding the reduced value rather than the original argument means that a change
            // to this step's modulus or mask alters the input of every later step.
            return ChainStep02.Evaluate(value, input, options, out result);
        }
    }

    /// <summary>
    /// Second link, with the same shape as ChainStep01 but its own lookup indices; in this file it
    /// is reached only from ChainStep01.
    /// </summary>
    internal static class ChainStep02
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(667);
            if (value < (ulong)(long)orrbkn.jcomog(668))
            {
                // The inner bound is the entry at index 0, which ChainStep04, ChainStep06,
                // ChainStep14, ChainStep17 and ChainStep23 also use, so editing that entry changes
                // the XOR choice in all six steps.
                if (value % (ulong)(long)orrbkn.jcomog(669) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(670);
                }

                // Entry 409 is used as a divisor only here, so changing it affects the hash input
                // of this step alone.
                var hash = (value % (ulong)(long)orrbkn.jcomog(409)).ToString(orrbkm.jcomod(57163))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(57183)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(57172), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep03.Evaluate(value, input, options, out result);
        }
    }

    /// <summary>
    /// Third link; its inner bound uses index 4, the same entry as ChainStep01 and ChainStep18,
    /// which ties those three steps to one table value.
    /// </summary>
    internal static class ChainStep03
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(671);
            if (value < (ulong)(long)orrbkn.jcomog(672))
            {
                // Only values whose small remainder falls under the index-4 bound are flipped;
                // with a divisor of 10 and a bound of 4, a value of 23 gives remainder 3 and is
                // flipped, while 27 is not.
                if (value % (ulong)(long)orrbkn.jcomog(673) < (ulong)(long)orrbkn.jcomog(4))
                {
                    value ^= (ulong)orrbkn.jcomog(674);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(675)).ToString(orrbkm.jcomod(57125))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(57102)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(57095), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            // Each fallthrough passes value, input, options and the out result in this order, so
            // every link must keep the same parameter list for the chain to compile.
            return ChainStep04.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep04
    {
        /// <summary>
        /// Same contract as every other step: it either returns its own formatted result or the
        /// result of the remaining chain.
        /// </summary>
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(676);
            if (value < (ulong)(long)orrbkn.jcomog(677))
            {
                if (value % (ulong)(long)orrbkn.jcomog(678) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(679);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(680)).ToString(orrbkm.jcomod(57108))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(57337)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(57329), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep05.Evaluate(value, input, options, out result);
        }
    }

    /// <summary>
    /// Fifth link; the inner divisor at index 402 appears only here, while the inner bound at index
    /// 81 is shared with ChainStep16, ChainStep19 and ChainStep22.
    /// </summary>
    internal static class ChainStep05
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(681);
            if (value < (ulong)(long)orrbkn.jcomog(682))
            {
                if (value % (ulong)(long)orrbkn.jcomog(402) < (ulong)(long)orrbkn.jcomog(81))
                {
                    value ^= (ulong)orrbkn.jcomog(683);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(684)).ToString(orrbkm.jcomod(57281))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(57258)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    // Each success branch has its own format string index, so the shape of the
                    // returned text can differ from step to step even though the flag expression
                    // does not.
                    result = string.Format(orrbkm.jcomod(57251), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep06.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep06
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(685);
            if (value < (ulong)(long)orrbkn.jcomog(686))
            {
                if (value % (ulong)(long)orrbkn.jcomog(687) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(688);
                }

                // The hash divisor is read from index 322, away from this step's neighbouring
                // indices, and no other step uses that entry.
                var hash = (value % (ulong)(long)orrbkn.jcomog(322)).ToString(orrbkm.jcomod(57264))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(57220)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(57245), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep07.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep07
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(689);
            if (value < (ulong)(long)orrbkn.jcomog(690))
            {
                // Inner bound index 5 is shared with ChainStep12 and ChainStep13, so a change to
                // that entry shifts which values those three steps flip.
                if (value % (ulong)(long)orrbkn.jcomog(691) < (ulong)(long)orrbkn.jcomog(5))
                {
                    value ^= (ulong)orrbkn.jcomog(692);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(693)).ToString(orrbkm.jcomod(55394))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55415)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55374), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep08.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep08
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(694);
            if (value < (ulong)(long)orrbkn.jcomog(695))
            {
                // Index 34 serves as an inner bound only in this step.
                if (value % (ulong)(long)orrbkn.jcomog(696) < (ulong)(long)orrbkn.jcomog(34))
                {
                    value ^= (ulong)orrbkn.jcomog(697);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(698)).ToString(orrbkm.jcomod(55388))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55329)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55358), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep09.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep09
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(699);
            if (value < (ulong)(long)orrbkn.jcomog(700))
            {
                // Divisor index 244 and bound index 55 appear only in this step; the mask index
                // 701 below is also used by ChainStep12.
                if (value % (ulong)(long)orrbkn.jcomog(244) < (ulong)(long)orrbkn.jcomog(55))
                {
                    value ^= (ulong)orrbkn.jcomog(701);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(702)).ToString(orrbkm.jcomod(55325))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55313)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55550), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep10.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep10
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(703);
            if (value < (ulong)(long)orrbkn.jcomog(704))
            {
                if (value % (ulong)(long)orrbkn.jcomog(705) < (ulong)(long)orrbkn.jcomog(56))
                {
                    // The mask comes from index 488, outside this step's run of indices; the inner
                    // bound index 56 is shared with ChainStep20.
                    value ^= (ulong)orrbkn.jcomog(488);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(706)).ToString(orrbkm.jcomod(55501))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55510)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55471), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep11.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep11
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(707);
            if (value < (ulong)(long)orrbkn.jcomog(708))
            {
                // Index 3 also sets the length threshold in every step's hash test, so editing
                // that entry changes both this XOR choice and the length test in all twenty-three
                // steps.
                if (value % (ulong)(long)orrbkn.jcomog(709) < (ulong)(long)orrbkn.jcomog(3))
                {
                    value ^= (ulong)orrbkn.jcomog(710);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(711)).ToString(orrbkm.jcomod(55484))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55425)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55454), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep12.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep12
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(712);
            // The outer bound comes from index 48 rather than a neighbour of the modulus index; as
            // in every step, a bound at or above the modulus admits every reduced value.
            if (value < (ulong)(long)orrbkn.jcomog(48))
            {
                if (value % (ulong)(long)orrbkn.jcomog(713) < (ulong)(long)orrbkn.jcomog(5))
                {
                    // This is the same mask entry as in ChainStep09, so both steps flip the same
                    // bits whenever their inner tests pass.
                    value ^= (ulong)orrbkn.jcomog(701);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(714)).ToString(orrbkm.jcomod(55662))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55667)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55625), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep13.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep13
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(715);
            if (value < (ulong)(long)orrbkn.jcomog(716))
            {
                if (value % (ulong)(long)orrbkn.jcomog(717) < (ulong)(long)orrbkn.jcomog(5))
                {
                    // Mask index 140 and, below, hash divisor index 17 appear in no other step.
                    value ^= (ulong)orrbkn.jcomog(140);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(17)).ToString(orrbkm.jcomod(55597))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55585)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55566), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep14.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep14
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(718);
            if (value < (ulong)(long)orrbkn.jcomog(719))
            {
                if (value % (ulong)(long)orrbkn.jcomog(720) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(721);
                }

                // The divisor applies to value after any XOR, so the number that is hashed can
                // differ from the value that passed the bound test above.
                var hash = (value % (ulong)(long)orrbkn.jcomog(722)).ToString(orrbkm.jcomod(55581))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55782)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55807), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep15.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep15
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(723);
            if (value < (ulong)(long)orrbkn.jcomog(724))
            {
                // Index 77 bounds the inner remainder only in this step.
                if (value % (ulong)(long)orrbkn.jcomog(725) < (ulong)(long)orrbkn.jcomog(77))
                {
                    value ^= (ulong)orrbkn.jcomog(726);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(727)).ToString(orrbkm.jcomod(55756))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55761)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55726), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep16.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep16
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(728);
            if (value < (ulong)(long)orrbkn.jcomog(729))
            {
                // Shares inner bound index 81 with ChainStep05, ChainStep19 and ChainStep22.
                if (value % (ulong)(long)orrbkn.jcomog(730) < (ulong)(long)orrbkn.jcomog(81))
                {
                    value ^= (ulong)orrbkn.jcomog(731);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(732)).ToString(orrbkm.jcomod(55743))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55680)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55707), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep17.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep17
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(733);
            if (value < (ulong)(long)orrbkn.jcomog(734))
            {
                if (value % (ulong)(long)orrbkn.jcomog(735) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(736);
                }

                // The hash divisor at index 19 is also ChainStep21's inner divisor, so a zero
                // entry there throws DivideByZeroException in both steps.
                var hash = (value % (ulong)(long)orrbkn.jcomog(19)).ToString(orrbkm.jcomod(55913))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55910)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55881), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep18.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep18
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(737);
            if (value < (ulong)(long)orrbkn.jcomog(738))
            {
                // Uses inner bound index 4, the entry ChainStep01 and ChainStep03 also test
                // against.
                if (value % (ulong)(long)orrbkn.jcomog(739) < (ulong)(long)orrbkn.jcomog(4))
                {
                    value ^= (ulong)orrbkn.jcomog(740);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(741)).ToString(orrbkm.jcomod(55915))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55919)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55929), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep19.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep19
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(742);
            if (value < (ulong)(long)orrbkn.jcomog(743))
            {
                if (value % (ulong)(long)orrbkn.jcomog(744) < (ulong)(long)orrbkn.jcomog(81))
                {
                    // The mask at index 660 is used only here.
                    value ^= (ulong)orrbkn.jcomog(660);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(745)).ToString(orrbkm.jcomod(55902))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55890)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55855), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep20.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep20
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(746);
            if (value < (ulong)(long)orrbkn.jcomog(747))
            {
                // Inner bound index 56 is the same entry ChainStep10 compares against.
                if (value % (ulong)(long)orrbkn.jcomog(748) < (ulong)(long)orrbkn.jcomog(56))
                {
                    value ^= (ulong)orrbkn.jcomog(749);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(750)).ToString(orrbkm.jcomod(55858))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55819)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55810), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep21.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep21
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(751);
            if (value < (ulong)(long)orrbkn.jcomog(752))
            {
                // The inner divisor is index 19, the same entry ChainStep17 uses as its hash
                // divisor, and the bound is index 3, which also sets the length threshold in every
                // step.
                if (value % (ulong)(long)orrbkn.jcomog(19) < (ulong)(long)orrbkn.jcomog(3))
                {
                    value ^= (ulong)orrbkn.jcomog(753);
                }

                // Index 82 is used as a divisor only here.
                var hash = (value % (ulong)(long)orrbkn.jcomog(82)).ToString(orrbkm.jcomod(55825))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(56047)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(56036), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep22.Evaluate(value, input, options, out result);
        }
    }

    internal static class ChainStep22
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(754);
            if (value < (ulong)(long)orrbkn.jcomog(755))
            {
                // Last of the four steps whose inner bound is index 81.
                if (value % (ulong)(long)orrbkn.jcomog(756) < (ulong)(long)orrbkn.jcomog(81))
                {
                    value ^= (ulong)orrbkn.jcomog(757);
                }

                var hash = (value % (ulong)(long)orrbkn.jcomog(758)).ToString(orrbkm.jcomod(56053))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(56002)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(56027), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return ChainStep23.Evaluate(value, input, options, out result);
        }
    }

    /// <summary>
    /// Last link: instead of another ChainStep it hands off to orrayo.kdwapf, which receives value
    /// after all twenty-three reductions and the input and options exactly as the first step
    /// received them.
    /// </summary>
    internal static class ChainStep23
    {
        internal static bool Evaluate(ulong value, string input, orrash options, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(759);
            if (value < (ulong)(long)orrbkn.jcomog(760))
            {
                if (value % (ulong)(long)orrbkn.jcomog(761) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(762);
                }

                // Index 138 is used as a divisor only in this step.
                var hash = (value % (ulong)(long)orrbkn.jcomog(138)).ToString(orrbkm.jcomod(55969))
                                                                                    .GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(55998)).ToArray()
                     .Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(55991), value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            // This is the only call out of the chain, so the flag and result come from
            // orrayo.kdwapf whenever no step's length test passed; by this point the call stack
            // holds twenty-three Evaluate frames.
            return orrayo.kdwapf(value, input, options, out result);
        }
    }
}
