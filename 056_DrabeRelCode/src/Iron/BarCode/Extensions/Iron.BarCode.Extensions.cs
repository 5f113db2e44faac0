/*
 * Runs two forwarding chains on a ulong seed, using numbers from psscfa.kwbmit and format strings
 * from psscez.kwbmiq. CheckStep01 through CheckStep10 each reduce the seed and may stop early with
 * a formatted message and a bool. Otherwise each passes the reduced seed to the next step, until
 * CheckStep11 adds the current millisecond, consults a sticky static flag and hands off to
 * pssbyg.jgtxmh. RelayEntry.Start seeds a second chain, RelayStep01 through RelayStep17, whose
 * void steps either return silently or pass on, the last one calling pssbrv.fekamg. Key and
 * context travel through both chains unchanged; only the seed changes, so each step's input
 * depends on every step before it, and a chain must be entered at its first step.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class CheckStep01
    {
        /// <summary>
        /// Gets its result from its own early branch or from the rest of the chain. On the early
        /// path message is set by string.Format; otherwise CheckStep02's out argument sets it, so
        /// message is assigned whenever the method returns.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            // The remainder keeps the seed strictly below this modulus, which is what gives the
            // range test below its meaning. A modulus of zero would throw DivideByZeroException,
            // because ulong remainder by zero is undefined.
            seed %= (ulong)(long)psscfa.kwbmit(285);
            // Only seeds under this threshold get the optional XOR and the length test. Larger
            // reduced seeds go straight to CheckStep02.
            if (seed < (ulong)(long)psscfa.kwbmit(286))
            {
                // The XOR runs only for seeds whose remainder under this divisor is below the
                // second table value. Since XOR flips bits directly, the result can exceed the
                // modulus above; the next step's own remainder brings it back into range.
                if (seed % (ulong)(long)psscfa.kwbmit(287) < (ulong)(long)psscfa.kwbmit(19))
                {
                    seed ^= (ulong)psscfa.kwbmit(288);
                }

                // The reduced seed is formatted with a table format string and hashed with
                // string.GetHashCode, giving an int. On runtimes that randomize string hashing per
                // process, the same seed can hash differently between runs, so the branch below
                // need not go the same way every time.
                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(289)).ToString(psscez
                   .kwbmiq(12185)).GetHashCode();
                // Only the length counts here. The int prints as 1 to 11 characters (for instance
                // -123 prints as four), the suffix adds its own length, and the copy through
                // ToArray and new string keeps the length. The test therefore compares digit count
                // plus suffix length against kwbmit(4).
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12181))))) < psscfa.kwbmit(4))
                {
                    // The message embeds the seed as it stands after the optional XOR, not the
                    // value the caller passed in.
                    message = string.Format(psscez.kwbmiq(12167), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    // The early result is the table entry kwbmit(1) tested against zero, so it is
                    // true only when that entry is nonzero.
                    return psscfa.kwbmit(1) != 0;
                }
            }

            // CheckStep02 receives the reduced, possibly XORed seed, not the caller's value.
            return CheckStep02.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep02
    {
        /// <summary>
        /// Works like CheckStep01, with table indices 290 to 294 and its own strings. On
        /// fallthrough it forwards to CheckStep03, and message comes from that call.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(290);
            if (seed < (ulong)(long)psscfa.kwbmit(291))
            {
                // The remainder threshold kwbmit(55) is also used by CheckStep03, CheckStep05 and
                // CheckStep07, so changing that entry shifts when the XOR fires in all four steps.
                if (seed % (ulong)(long)psscfa.kwbmit(292) < (ulong)(long)psscfa.kwbmit(55))
                {
                    seed ^= (ulong)psscfa.kwbmit(293);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(294)).ToString(psscez
                   .kwbmiq(12197)).GetHashCode();
                // The hash string gets a different suffix here than in CheckStep01, so the same
                // hash can pass one step's length test and fail another's.
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12193))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12097), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    // Every early exit in CheckStep01 to CheckStep10 returns the same expression,
                    // so all ten give the same bool.
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep03.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep03
    {
        /// <summary>
        /// Same pattern with indices 295 to 299. Its seed has already been reduced twice, so the
        /// starting value here is bounded by CheckStep02's modulus or by that step's XOR result.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(295);
            if (seed < (ulong)(long)psscfa.kwbmit(296))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(297) < (ulong)(long)psscfa.kwbmit(55))
                {
                    seed ^= (ulong)psscfa.kwbmit(298);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(299)).ToString(psscez
                   .kwbmiq(12144)).GetHashCode();
                // As before, only the combined length of the hash digits and this suffix decides
                // the exit.
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12142))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12135), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep04.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep04
    {
        /// <summary>
        /// Fourth step, forwarding to CheckStep05 on fallthrough.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(300);
            if (seed < (ulong)(long)psscfa.kwbmit(301))
            {
                // Here the XOR threshold is kwbmit(3), and the same entry is the divisor just
                // below.
                if (seed % (ulong)(long)psscfa.kwbmit(302) < (ulong)(long)psscfa.kwbmit(3))
                {
                    seed ^= (ulong)psscfa.kwbmit(303);
                }

                // Formatting seed % kwbmit(3) means only a few distinct values can be hashed in
                // this step, since the remainder is below that entry.
                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(3)).ToString(psscez
                   .kwbmiq(12054)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12045))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12085), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep05.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep05
    {
        /// <summary>
        /// Fifth step, with indices 304 to 308, forwarding to CheckStep06.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(304);
            if (seed < (ulong)(long)psscfa.kwbmit(305))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(306) < (ulong)(long)psscfa.kwbmit(55))
                {
                    seed ^= (ulong)psscfa.kwbmit(307);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(308)).ToString(psscez
                   .kwbmiq(12066)).GetHashCode();
                // The suffix index here sits in a different part of the string table from
                // neighbouring steps; only its length affects the test.
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(11462))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(11513), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep06.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep06
    {
        /// <summary>
        /// Sixth step, forwarding to CheckStep07.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(309);
            if (seed < (ulong)(long)psscfa.kwbmit(310))
            {
                // The divisor comes from kwbmit(85) rather than an entry next to this step's other
                // indices, and the threshold is kwbmit(3), as in CheckStep04.
                if (seed % (ulong)(long)psscfa.kwbmit(85) < (ulong)(long)psscfa.kwbmit(3))
                {
                    seed ^= (ulong)psscfa.kwbmit(311);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(312)).ToString(psscez
                   .kwbmiq(11416)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(11412))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(11398), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep07.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep07
    {
        /// <summary>
        /// Seventh step, with indices 313 to 317, forwarding to CheckStep08.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(313);
            if (seed < (ulong)(long)psscfa.kwbmit(314))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(315) < (ulong)(long)psscfa.kwbmit(55))
                {
                    seed ^= (ulong)psscfa.kwbmit(316);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(317)).ToString(psscez
                   .kwbmiq(11333)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(11384))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(11370), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep08.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep08
    {
        /// <summary>
        /// Eighth step, forwarding to CheckStep09.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(318);
            if (seed < (ulong)(long)psscfa.kwbmit(319))
            {
                // The threshold kwbmit(54) is shared with RelayStep03 and RelayStep17.
                if (seed % (ulong)(long)psscfa.kwbmit(320) < (ulong)(long)psscfa.kwbmit(54))
                {
                    seed ^= (ulong)psscfa.kwbmit(321);
                }

                // The divisor kwbmit(64) is an entry RelayStep01 and RelayStep08 use as their XOR
                // threshold.
                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(64)).ToString(psscez
                   .kwbmiq(11289)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(11285))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(11271), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep09.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep09
    {
        /// <summary>
        /// Ninth step, with threshold kwbmit(71), forwarding to CheckStep10.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(322);
            if (seed < (ulong)(long)psscfa.kwbmit(323))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(324) < (ulong)(long)psscfa.kwbmit(71))
                {
                    seed ^= (ulong)psscfa.kwbmit(325);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(326)).ToString(psscez
                   .kwbmiq(11464)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(11519))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(11497), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            return CheckStep10.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep10
    {
        /// <summary>
        /// Tenth and last reducing step of this chain; its fallthrough leads into CheckStep11,
        /// which does no remainder.
        /// </summary>
        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            seed %= (ulong)(long)psscfa.kwbmit(327);
            if (seed < (ulong)(long)psscfa.kwbmit(328))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(329) < (ulong)(long)psscfa.kwbmit(33))
                {
                    seed ^= (ulong)psscfa.kwbmit(330);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(331)).ToString(psscez
                   .kwbmiq(11414)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(11405))))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(11445), seed);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }

            // From here on the seed is no longer reduced; CheckStep11 only adds to it.
            return CheckStep11.TryPass(seed, key, context, out message);
        }
    }

    internal static class CheckStep11
    {
        /// <summary>
        /// Static flag shared by every caller in the process. Once true, nothing here resets it, so
        /// all later calls take the early branch whatever their seed, key or context. It is not
        /// synchronized, so concurrent callers may read false while another thread is setting it.
        /// </summary>
        internal static bool tripped;

        internal static bool TryPass(ulong seed, string key, pssbop context, out string message)
        {
            // Adds the current local time's millisecond, 0 to 999, so the seed differs between
            // calls even for the same input. In the default unchecked context, ulong addition
            // wraps rather than throws for a seed near ulong.MaxValue.
            seed += (ulong)DateTime.Now.Millisecond;
            // text is the seed's decimal digits followed by a table-formatted string of key and
            // context. It is built even when the flag is already set.
            string text = string.Concat(seed.ToString(), string.Format(psscez.kwbmiq(11428), key, context));
            // The comparison runs only while the flag is still false, so a true flag is never
            // turned back to false here.
            if (!tripped)
            {
                // The flag becomes true only if the whole concatenated text equals the seed
                // formatted with a second table format string.
                tripped = (text == seed.ToString(psscez
                           .kwbmiq(11346)));
            }

            if (tripped)
            {
                // Unlike the earlier steps, this message uses only context and not the seed. The
                // result tests kwbmit(0) rather than kwbmit(1), so it can differ from their early
                // exits.
                message = string.Format(psscez.kwbmiq(11344), context);
                message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                return psscfa.kwbmit(0) != 0;
            }

            // When the flag is clear, both the bool and message come entirely from pssbyg.jgtxmh.
            // This is the only path that passes key on as a separate argument rather than as
            // formatted text.
            return pssbyg.jgtxmh(key, context, out message);
        }
    }

    internal static class RelayEntry
    {
        /// <summary>
        /// Starts the relay chain from a table seed, not a caller value. It returns nothing, so the
        /// caller cannot tell whether the chain reached pssbrv.fekamg or stopped at an earlier
        /// step.
        /// </summary>
        public static void Start(string key, pssbop context)
        {
            ulong seed = (ulong)psscfa.kwbmit(332);
            RelayStep01.Pass(seed, key, context);
        }
    }

    internal static class RelayStep01
    {
        /// <summary>
        /// Reduces, optionally XORs and length-tests like the check steps, but an early exit simply
        /// returns. That ends the whole relay chain, since later steps are only reached by
        /// forwarding.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(333);
            if (seed < (ulong)(long)psscfa.kwbmit(334))
            {
                // The divisor kwbmit(182) and threshold kwbmit(64) decide whether the seed is
                // XORed before hashing.
                if (seed % (ulong)(long)psscfa.kwbmit(182) < (ulong)(long)psscfa.kwbmit(64))
                {
                    seed ^= (ulong)psscfa.kwbmit(335);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(336)).ToString(psscez
                   .kwbmiq(11331)).GetHashCode();
                // Builds the string with + instead of string.Concat; both give the same string, so
                // the length test behaves as in the check steps.
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11329)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep02.Pass(seed, key, context);
        }
    }

    internal static class RelayStep02
    {
        /// <summary>
        /// Second relay step, with indices 337 to 341, forwarding to RelayStep03.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(337);
            if (seed < (ulong)(long)psscfa.kwbmit(338))
            {
                // The threshold kwbmit(74) recurs in RelayStep05, RelayStep13 and RelayStep14.
                if (seed % (ulong)(long)psscfa.kwbmit(339) < (ulong)(long)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(340);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(341)).ToString(psscez
                   .kwbmiq(11386)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11377)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep03.Pass(seed, key, context);
        }
    }

    internal static class RelayStep03
    {
        /// <summary>
        /// Third relay step, forwarding to RelayStep04.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(342);
            if (seed < (ulong)(long)psscfa.kwbmit(343))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(344) < (ulong)(long)psscfa.kwbmit(54))
                {
                    seed ^= (ulong)psscfa.kwbmit(345);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(346)).ToString(psscez
                   .kwbmiq(11287)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11278)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep04.Pass(seed, key, context);
        }
    }

    internal static class RelayStep04
    {
        /// <summary>
        /// Fourth relay step. Its threshold kwbmit(33) is shared with CheckStep10.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(347);
            if (seed < (ulong)(long)psscfa.kwbmit(348))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(349) < (ulong)(long)psscfa.kwbmit(33))
                {
                    seed ^= (ulong)psscfa.kwbmit(350);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(351)).ToString(psscez
                   .kwbmiq(11318)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11314)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep05.Pass(seed, key, context);
        }
    }

    internal static class RelayStep05
    {
        /// <summary>
        /// Fifth relay step, forwarding to RelayStep06.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(352);
            if (seed < (ulong)(long)psscfa.kwbmit(353))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(354) < (ulong)(long)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(355);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(356)).ToString(psscez
                   .kwbmiq(11298)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11737)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep06.Pass(seed, key, context);
        }
    }

    internal static class RelayStep06
    {
        /// <summary>
        /// Sixth relay step, forwarding to RelayStep07.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(357);
            if (seed < (ulong)(long)psscfa.kwbmit(358))
            {
                // Uses kwbmit(2) as the XOR threshold, so the XOR fires only for remainders below
                // that entry.
                if (seed % (ulong)(long)psscfa.kwbmit(359) < (ulong)(long)psscfa.kwbmit(2))
                {
                    seed ^= (ulong)psscfa.kwbmit(360);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(361)).ToString(psscez
                   .kwbmiq(11728)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11719)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep07.Pass(seed, key, context);
        }
    }

    internal static class RelayStep07
    {
        /// <summary>
        /// Seventh relay step, forwarding to RelayStep08.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(362);
            if (seed < (ulong)(long)psscfa.kwbmit(363))
            {
                // The divisor kwbmit(95) is also the divisor in RelayStep10, so changing that
                // entry alters both steps.
                if (seed % (ulong)(long)psscfa.kwbmit(95) < (ulong)(long)psscfa.kwbmit(19))
                {
                    seed ^= (ulong)psscfa.kwbmit(364);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(365)).ToString(psscez
                   .kwbmiq(11712)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11772)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep08.Pass(seed, key, context);
        }
    }

    internal static class RelayStep08
    {
        /// <summary>
        /// Eighth relay step, forwarding to RelayStep09.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(366);
            if (seed < (ulong)(long)psscfa.kwbmit(367))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(368) < (ulong)(long)psscfa.kwbmit(64))
                {
                    seed ^= (ulong)psscfa.kwbmit(369);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(370)).ToString(psscez
                   .kwbmiq(11758)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11754)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep09.Pass(seed, key, context);
        }
    }

    internal static class RelayStep09
    {
        /// <summary>
        /// Ninth relay step, with threshold kwbmit(19), which CheckStep01 and RelayStep07 also use.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(371);
            if (seed < (ulong)(long)psscfa.kwbmit(372))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(373) < (ulong)(long)psscfa.kwbmit(19))
                {
                    seed ^= (ulong)psscfa.kwbmit(374);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(375)).ToString(psscez
                   .kwbmiq(11674)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11665)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep10.Pass(seed, key, context);
        }
    }

    internal static class RelayStep10
    {
        /// <summary>
        /// Tenth relay step, forwarding to RelayStep11.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(376);
            if (seed < (ulong)(long)psscfa.kwbmit(377))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(95) < (ulong)(long)psscfa.kwbmit(3))
                {
                    seed ^= (ulong)psscfa.kwbmit(378);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(379)).ToString(psscez
                   .kwbmiq(11657)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11655)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep11.Pass(seed, key, context);
        }
    }

    internal static class RelayStep11
    {
        /// <summary>
        /// Eleventh relay step, forwarding to RelayStep12.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(380);
            if (seed < (ulong)(long)psscfa.kwbmit(381))
            {
                // The XOR threshold here is kwbmit(4), the same entry that bounds every length
                // test in this document. RelayStep12 does the same.
                if (seed % (ulong)(long)psscfa.kwbmit(382) < (ulong)(long)psscfa.kwbmit(4))
                {
                    seed ^= (ulong)psscfa.kwbmit(383);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(384)).ToString(psscez
                   .kwbmiq(11649)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11709)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep12.Pass(seed, key, context);
        }
    }

    internal static class RelayStep12
    {
        /// <summary>
        /// Twelfth relay step, with indices 385 to 389.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(385);
            if (seed < (ulong)(long)psscfa.kwbmit(386))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(387) < (ulong)(long)psscfa.kwbmit(4))
                {
                    seed ^= (ulong)psscfa.kwbmit(388);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(389)).ToString(psscez
                   .kwbmiq(11695)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11691)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep13.Pass(seed, key, context);
        }
    }

    internal static class RelayStep13
    {
        /// <summary>
        /// Thirteenth relay step, forwarding to RelayStep14.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(390);
            if (seed < (ulong)(long)psscfa.kwbmit(391))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(392) < (ulong)(long)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(393);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(394)).ToString(psscez
                   .kwbmiq(11316)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11307)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep14.Pass(seed, key, context);
        }
    }

    internal static class RelayStep14
    {
        /// <summary>
        /// Fourteenth relay step, forwarding to RelayStep15.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(395);
            if (seed < (ulong)(long)psscfa.kwbmit(396))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(397) < (ulong)(long)psscfa.kwbmit(74))
                {
                    seed ^= (ulong)psscfa.kwbmit(398);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(399)).ToString(psscez
                   .kwbmiq(11300)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11296)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep15.Pass(seed, key, context);
        }
    }

    internal static class RelayStep15
    {
        /// <summary>
        /// Fifteenth relay step. The divisor comes from kwbmit(191) and the threshold from
        /// kwbmit(72), which RelayStep16 also uses.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(400);
            if (seed < (ulong)(long)psscfa.kwbmit(401))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(191) < (ulong)(long)psscfa.kwbmit(72))
                {
                    seed ^= (ulong)psscfa.kwbmit(402);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(403)).ToString(psscez
                   .kwbmiq(11730)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11726)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep16.Pass(seed, key, context);
        }
    }

    internal static class RelayStep16
    {
        /// <summary>
        /// Sixteenth relay step, forwarding to RelayStep17.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(404);
            if (seed < (ulong)(long)psscfa.kwbmit(405))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(406) < (ulong)(long)psscfa.kwbmit(72))
                {
                    seed ^= (ulong)psscfa.kwbmit(407);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(408)).ToString(psscez
                   .kwbmiq(11774)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11765)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            RelayStep17.Pass(seed, key, context);
        }
    }

    internal static class RelayStep17
    {
        /// <summary>
        /// Last relay step. Passing its length test is the only route to pssbrv.fekamg.
        /// </summary>
        internal static void Pass(ulong seed, string key, pssbop context)
        {
            seed %= (ulong)(long)psscfa.kwbmit(409);
            if (seed < (ulong)(long)psscfa.kwbmit(410))
            {
                if (seed % (ulong)(long)psscfa.kwbmit(411) < (ulong)(long)psscfa.kwbmit(54))
                {
                    seed ^= (ulong)psscfa.kwbmit(412);
                }

                var hash                               = (seed %
                    (ulong)(long)psscfa.kwbmit(413)).ToString(psscez
                   .kwbmiq(11756)).GetHashCode();
                if (Enumerable.Count(new string(Enumerable.ToArray(hash.ToString() + psscez.kwbmiq(11747)))) < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            // Reached only if none of the seventeen relay steps returned early. It receives the
            // seed after all their reductions and XORs, together with the caller's key and
            // context.
            pssbrv.fekamg(seed, key, context);
        }
    }
}
