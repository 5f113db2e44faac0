/*
 * Two chains of static stages filter a ulong seed in turn. In the first chain, the stages
 * KeyCheckStage01 through KeyCheckStage17 each reduce the seed by a modulo. Each may then flip the
 * seed's bits with an XOR and compares the length of a hash-code string with a bound. A stage that
 * meets the bound ends the chain with a message and a boolean; otherwise it hands its changed
 * seed, the unchanged key and kind, and the out message to the next stage. KeyCheckStage18 mixes
 * in the clock, keeps a process-wide static flag and otherwise defers to rnfepq.yjcjbg, while
 * ReportEntry starts a second, void chain of seven stages that either stops silently or ends in
 * rnfeng.fxihoh.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First link of the key chain: it takes the caller's seed as given, and the reduced value it
    /// computes, not the original, is what every later stage receives.
    /// </summary>
    internal static class KeyCheckStage01
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            // Reduces the seed to a value from zero up to one less than the divisor; a ulong %
            // with a zero divisor throws DivideByZeroException, and each later stage's modulo then
            // acts on an already-reduced seed.
            seed %= (ulong)rnfewk.wpckdb(726);
            // Seeds at or above this threshold skip the test block and go straight to the next
            // stage with the reduced value.
            if (seed < (ulong)rnfewk.wpckdb(727))
            {
                // The XOR applies only when the remainder is under the bound, and an XOR can raise
                // the seed above this stage's divisor, so the forwarded seed is not guaranteed to
                // stay in the reduced range.
                if (seed % (ulong)rnfewk.wpckdb(728) < (ulong)rnfewk.wpckdb(64))
                {
                    seed ^= (ulong)rnfewk.wpckdb(729);
                }
                // The remainder is formatted with a looked-up format string and hashed with
                // string.GetHashCode, so only the formatted remainder, not the full seed, decides
                // the hash.
                int hashCode = (seed % (ulong)rnfewk.wpckdb(730)).ToString(rnfewj.wpckcy(53642)).GetHashCode();
                // The test is a length check: ToArray().Count() equals the string's length, and an
                // int's decimal text is 1 to 11 characters, so a hash of 7 gives "7" (one
                // character) and -1234567890 gives eleven, each plus the suffix length, before
                // comparing with the bound.
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53646))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    // The message embeds the seed as it stands after the modulo and any XOR, not
                    // the value the caller passed in.
                    message = string.Format(rnfewj.wpckcy(53663), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    // The returned boolean comes from comparing a looked-up value with zero, so
                    // what this exit reports depends entirely on that lookup.
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            // On the forwarding path the out parameter is definitely assigned by the next stage,
            // which is why every stage must end in a call that passes message through.
            return KeyCheckStage02.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Second link; same shape as the first, but its seed arrives already reduced and possibly
    /// XORed by stage 01, so its modulo and threshold act on that value.
    /// </summary>
    internal static class KeyCheckStage02
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(731);
            if (seed < (ulong)rnfewk.wpckdb(732))
            {
                if (seed % (ulong)rnfewk.wpckdb(84) < (ulong)rnfewk.wpckdb(67))
                {
                    seed ^= (ulong)rnfewk.wpckdb(733);
                }
                // The format and suffix strings are fetched per stage by index, so the same
                // remainder can produce different hash text in different stages.
                int hashCode = (seed % (ulong)rnfewk.wpckdb(665)).ToString(rnfewj.wpckcy(53745)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53749))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(53701), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage03.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Third link; like every key stage it assigns message only on its early exit and otherwise
    /// relies on the out argument of the call it forwards to.
    /// </summary>
    internal static class KeyCheckStage03
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(734);
            if (seed < (ulong)rnfewk.wpckdb(735))
            {
                if (seed % (ulong)rnfewk.wpckdb(736) < (ulong)rnfewk.wpckdb(64))
                {
                    seed ^= (ulong)rnfewk.wpckdb(737);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(738)).ToString(rnfewj.wpckcy(53724)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53280))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(53298), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage04.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Fourth link; its threshold lookup uses the same index that stage 03 uses for its XOR mask,
    /// so lookups are shared by index across stages and changing what one index yields alters
    /// several stages at once.
    /// </summary>
    internal static class KeyCheckStage04
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(739);
            if (seed < (ulong)rnfewk.wpckdb(737))
            {
                if (seed % (ulong)rnfewk.wpckdb(740) < (ulong)rnfewk.wpckdb(65))
                {
                    seed ^= (ulong)rnfewk.wpckdb(741);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(742)).ToString(rnfewj.wpckcy(53255)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53260))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(53279), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage05.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Fifth link; no stage catches exceptions, so a failure in any lookup, format or modulo here
    /// propagates straight out through every earlier stage to the caller of stage 01.
    /// </summary>
    internal static class KeyCheckStage05
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(743);
            if (seed < (ulong)rnfewk.wpckdb(744))
            {
                if (seed % (ulong)rnfewk.wpckdb(745) < (ulong)rnfewk.wpckdb(53))
                {
                    seed ^= (ulong)rnfewk.wpckdb(746);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(747)).ToString(rnfewj.wpckcy(53356)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53371))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(53314), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage06.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Sixth link; the chain is nested calls rather than a loop, so each stage adds a stack frame
    /// and the key chain is eighteen calls deep before rnfepq.yjcjbg is entered.
    /// </summary>
    internal static class KeyCheckStage06
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(748);
            if (seed < (ulong)rnfewk.wpckdb(749))
            {
                if (seed % (ulong)rnfewk.wpckdb(16) < (ulong)rnfewk.wpckdb(64))
                {
                    seed ^= (ulong)rnfewk.wpckdb(750);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(645)).ToString(rnfewj.wpckcy(53338)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53342))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(53422), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage07.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Seventh link; key and kind pass through untouched, and no stage before stage 18 reads them.
    /// </summary>
    internal static class KeyCheckStage07
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(751);
            if (seed < (ulong)rnfewk.wpckdb(752))
            {
                // Only seeds whose remainder falls below this bound are XORed, so whether the mask
                // is applied depends on the remainder, not on the seed's full size.
                if (seed % (ulong)rnfewk.wpckdb(753) < (ulong)rnfewk.wpckdb(33))
                {
                    seed ^= (ulong)rnfewk.wpckdb(754);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(755)).ToString(rnfewj.wpckcy(53383)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53387))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(53396), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage08.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Eighth link; as a worked case, with a divisor of 100 a seed of 250 becomes 50, and with a
    /// threshold of 60 that 50 enters the test block while 70 would be forwarded unchanged.
    /// </summary>
    internal static class KeyCheckStage08
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(756);
            if (seed < (ulong)rnfewk.wpckdb(757))
            {
                if (seed % (ulong)rnfewk.wpckdb(758) < (ulong)rnfewk.wpckdb(65))
                {
                    seed ^= (ulong)rnfewk.wpckdb(506);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(759)).ToString(rnfewj.wpckcy(53482)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53489))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(53496), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage09.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Ninth link; an XOR changes the value non-monotonically, for example 50 XOR 7 is 53 and 53
    /// XOR 7 is back to 50, so a mask can move the seed either up or down.
    /// </summary>
    internal static class KeyCheckStage09
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(760);
            if (seed < (ulong)rnfewk.wpckdb(761))
            {
                if (seed % (ulong)rnfewk.wpckdb(762) < (ulong)rnfewk.wpckdb(19))
                {
                    seed ^= (ulong)rnfewk.wpckdb(763);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(764)).ToString(rnfewj.wpckcy(53458)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(53462))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(55078), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage10.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Tenth link; because only the formatted remainder is hashed, two seeds with the same
    /// remainder produce the same hash text within one run.
    /// </summary>
    internal static class KeyCheckStage10
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(765);
            if (seed < (ulong)rnfewk.wpckdb(766))
            {
                if (seed % (ulong)rnfewk.wpckdb(767) < (ulong)rnfewk.wpckdb(57))
                {
                    seed ^= (ulong)rnfewk.wpckdb(768);
                }
                // The remainder is taken before formatting, so the hash input is always below that
                // divisor even when the XOR has raised the seed itself.
                int hashCode = (seed % (ulong)rnfewk.wpckdb(513)).ToString(rnfewj.wpckcy(55102)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(55042))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(55052), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage11.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Eleventh link; string.GetHashCode is only guaranteed stable within one process, so the
    /// length test here, as in every stage, can go differently between runs for the same seed.
    /// </summary>
    internal static class KeyCheckStage11
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(769);
            if (seed < (ulong)rnfewk.wpckdb(770))
            {
                if (seed % (ulong)rnfewk.wpckdb(523) < (ulong)rnfewk.wpckdb(65))
                {
                    seed ^= (ulong)rnfewk.wpckdb(771);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(535)).ToString(rnfewj.wpckcy(55137)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(55144))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(55153), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage12.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Twelfth link; when this stage exits early, later stages and rnfepq.yjcjbg never run, so
    /// anything they would do is skipped for that call.
    /// </summary>
    internal static class KeyCheckStage12
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(772);
            if (seed < (ulong)rnfewk.wpckdb(773))
            {
                if (seed % (ulong)rnfewk.wpckdb(774) < (ulong)rnfewk.wpckdb(64))
                {
                    seed ^= (ulong)rnfewk.wpckdb(775);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(776)).ToString(rnfewj.wpckcy(55104)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(55108))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(55126), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage13.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Thirteenth link; the suffix appended before the length test differs per stage, so the
    /// effective bound on the hash text's own length shifts with that suffix's length.
    /// </summary>
    internal static class KeyCheckStage13
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(777);
            if (seed < (ulong)rnfewk.wpckdb(778))
            {
                if (seed % (ulong)rnfewk.wpckdb(779) < (ulong)rnfewk.wpckdb(2))
                {
                    seed ^= (ulong)rnfewk.wpckdb(780);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(781)).ToString(rnfewj.wpckcy(55204)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(55219))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(55226), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage14.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Fourteenth link; all values here are ulong, so the remainders are never negative and each
    /// comparison is a plain magnitude check.
    /// </summary>
    internal static class KeyCheckStage14
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(782);
            if (seed < (ulong)rnfewk.wpckdb(783))
            {
                if (seed % (ulong)rnfewk.wpckdb(784) < (ulong)rnfewk.wpckdb(4))
                {
                    seed ^= (ulong)rnfewk.wpckdb(785);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(30)).ToString(rnfewj.wpckcy(55187)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(55191))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(55265), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage15.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Fifteenth link; on its early exit the message shows the seed after this stage's modulo and
    /// XOR, which differs from what stage 14 forwarded.
    /// </summary>
    internal static class KeyCheckStage15
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(786);
            if (seed < (ulong)rnfewk.wpckdb(787))
            {
                if (seed % (ulong)rnfewk.wpckdb(788) < (ulong)rnfewk.wpckdb(3))
                {
                    seed ^= (ulong)rnfewk.wpckdb(789);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(464)).ToString(rnfewj.wpckcy(55280)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(55295))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(55237), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage16.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Sixteenth link; reordering stages changes every later stage's input, since each reduces what
    /// the previous stage left.
    /// </summary>
    internal static class KeyCheckStage16
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(790);
            if (seed < (ulong)rnfewk.wpckdb(791))
            {
                if (seed % (ulong)rnfewk.wpckdb(341) < (ulong)rnfewk.wpckdb(2))
                {
                    seed ^= (ulong)rnfewk.wpckdb(792);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(346)).ToString(rnfewj.wpckcy(55261)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(54817))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(54834), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage17.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Seventeenth and last filtering stage; when its test is not met it forwards to stage 18,
    /// which no longer reduces the seed but adds the clock to it.
    /// </summary>
    internal static class KeyCheckStage17
    {
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(793);
            if (seed < (ulong)rnfewk.wpckdb(794))
            {
                if (seed % (ulong)rnfewk.wpckdb(795) < (ulong)rnfewk.wpckdb(3))
                {
                    seed ^= (ulong)rnfewk.wpckdb(796);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(26)).ToString(rnfewj.wpckcy(54791)).GetHashCode();
                if(((string)(hashCode.ToString() + rnfewj.wpckcy(54798))).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(54807), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return KeyCheckStage18.Check(seed, key, kind, out message);
        }
    }
    /// <summary>
    /// Final key stage; unlike the others it keeps state, in the static matched flag shared by
    /// every call in the process.
    /// </summary>
    internal static class KeyCheckStage18
    {
        /// <summary>
        /// Starts false and is only assigned while false, so once true it stays true for the rest
        /// of the process and every later call takes the early branch.
        /// </summary>
        internal static bool matched = default(bool);
        internal static bool Check(ulong seed, string key, rnfefz kind, out string message)
        {
            // Adds the current millisecond, 0 to 999, so the seed differs between calls made at
            // different times; ulong addition wraps on overflow in the default unchecked context.
            seed += (ulong)System.DateTime.Now.Millisecond;
            // The text is the seed's decimal digits followed by the formatted key and kind, so its
            // length grows with the key.
            string text = seed.ToString() + string.Format(rnfewj.wpckcy(54886), key, kind);
            if(!matched)
            {
                // Matching needs the text to equal, character for character, the seed formatted
                // with a second looked-up format, so the formatted key and kind part must line up
                // with whatever that format appends to the digits.
                matched = text == seed.ToString(rnfewj.wpckcy(54906));
            }
            if(matched)
            {
                // On this branch the message depends only on kind, not on key or seed.
                message = string.Format(rnfewj.wpckcy(54850), kind);
                message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                // This exit's result comes from a different lookup index than the early exits of
                // stages 01 to 17, so the two kinds of exit need not return the same value.
                return rnfewk.wpckdb(0) != 0;
            }
            // When no match is recorded, both the result and the out message come from
            // rnfepq.yjcjbg.
            return rnfepq.yjcjbg(key, kind, out message);
        }
    }
    /// <summary>
    /// Starts the report chain; it takes no clock value, so every call begins from the same seed
    /// and the first stages follow the same path each time.
    /// </summary>
    internal static class ReportEntry
    {
        public static void Report(string key, rnfefz kind)
        {
            ulong seed = (ulong)rnfewk.wpckdb(797);
            // Report returns nothing, so a caller cannot tell whether the chain stopped at a stage
            // or reached rnfeng.fxihoh.
            ReportStage01.Run(seed, key, kind);
        }
    }
    /// <summary>
    /// First report stage; it repeats the key stages' filter but produces no message or result, and
    /// meeting the length bound just ends the chain silently.
    /// </summary>
    internal static class ReportStage01
    {
        internal static void Run(ulong seed, string key, rnfefz kind)
        {
            seed %= (ulong)rnfewk.wpckdb(798);
            if (seed < (ulong)rnfewk.wpckdb(799))
            {
                if (seed % (ulong)rnfewk.wpckdb(313) < (ulong)rnfewk.wpckdb(3))
                {
                    seed ^= (ulong)rnfewk.wpckdb(800);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(801)).ToString(rnfewj.wpckcy(54862)).GetHashCode();
                // The cast applies to ToString's result before the suffix is appended, so the
                // length counted matches the key stages' test.
                if(((string)hashCode.ToString() + rnfewj.wpckcy(54869)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    return;
                }
            }
            ReportStage02.Run(seed, key, kind);
        }
    }
    /// <summary>
    /// Second report stage; it receives the seed as reduced and possibly XORed by ReportStage01.
    /// </summary>
    internal static class ReportStage02
    {
        internal static void Run(ulong seed, string key, rnfefz kind)
        {
            seed %= (ulong)rnfewk.wpckdb(802);
            if (seed < (ulong)rnfewk.wpckdb(803))
            {
                if (seed % (ulong)rnfewk.wpckdb(804) < (ulong)rnfewk.wpckdb(65))
                {
                    seed ^= (ulong)rnfewk.wpckdb(173);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(647)).ToString(rnfewj.wpckcy(54877)).GetHashCode();
                if(((string)hashCode.ToString() + rnfewj.wpckcy(54945)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    return;
                }
            }
            ReportStage03.Run(seed, key, kind);
        }
    }
    /// <summary>
    /// Third report stage; as in the key chain, any exception from a lookup or modulo here
    /// propagates out through ReportEntry.Report.
    /// </summary>
    internal static class ReportStage03
    {
        internal static void Run(ulong seed, string key, rnfefz kind)
        {
            seed %= (ulong)rnfewk.wpckdb(805);
            if (seed < (ulong)rnfewk.wpckdb(806))
            {
                if (seed % (ulong)rnfewk.wpckdb(654) < (ulong)rnfewk.wpckdb(3))
                {
                    seed ^= (ulong)rnfewk.wpckdb(807);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(92)).ToString(rnfewj.wpckcy(53603)).GetHashCode();
                if(((string)hashCode.ToString() + rnfewj.wpckcy(53616)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    return;
                }
            }
            ReportStage04.Run(seed, key, kind);
        }
    }
    /// <summary>
    /// Fourth report stage; key and kind are still unread and are only forwarded.
    /// </summary>
    internal static class ReportStage04
    {
        internal static void Run(ulong seed, string key, rnfefz kind)
        {
            seed %= (ulong)rnfewk.wpckdb(808);
            if (seed < (ulong)rnfewk.wpckdb(809))
            {
                if (seed % (ulong)rnfewk.wpckdb(810) < (ulong)rnfewk.wpckdb(4))
                {
                    seed ^= (ulong)rnfewk.wpckdb(811);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(261)).ToString(rnfewj.wpckcy(53631)).GetHashCode();
                if(((string)hashCode.ToString() + rnfewj.wpckcy(53574)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    return;
                }
            }
            ReportStage05.Run(seed, key, kind);
        }
    }
    /// <summary>
    /// Fifth report stage; a silent return here also skips stages 06 and 07 and the final call.
    /// </summary>
    internal static class ReportStage05
    {
        internal static void Run(ulong seed, string key, rnfefz kind)
        {
            seed %= (ulong)rnfewk.wpckdb(812);
            if (seed < (ulong)rnfewk.wpckdb(813))
            {
                if (seed % (ulong)rnfewk.wpckdb(814) < (ulong)rnfewk.wpckdb(64))
                {
                    seed ^= (ulong)rnfewk.wpckdb(815);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(713)).ToString(rnfewj.wpckcy(53583)).GetHashCode();
                if(((string)hashCode.ToString() + rnfewj.wpckcy(53666)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    return;
                }
            }
            ReportStage06.Run(seed, key, kind);
        }
    }
    /// <summary>
    /// Sixth report stage; its remainder, threshold and mask lookups are separate from the key
    /// chain's, so the two chains filter the same kind of seed differently.
    /// </summary>
    internal static class ReportStage06
    {
        internal static void Run(ulong seed, string key, rnfefz kind)
        {
            seed %= (ulong)rnfewk.wpckdb(816);
            if (seed < (ulong)rnfewk.wpckdb(817))
            {
                if (seed % (ulong)rnfewk.wpckdb(224) < (ulong)rnfewk.wpckdb(3))
                {
                    seed ^= (ulong)rnfewk.wpckdb(818);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(819)).ToString(rnfewj.wpckcy(53676)).GetHashCode();
                if(((string)hashCode.ToString() + rnfewj.wpckcy(53633)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    return;
                }
            }
            ReportStage07.Run(seed, key, kind);
        }
    }
    /// <summary>
    /// Last report stage; only when none of the seven stages returns early does the chain reach
    /// rnfeng.fxihoh.
    /// </summary>
    internal static class ReportStage07
    {
        internal static void Run(ulong seed, string key, rnfefz kind)
        {
            seed %= (ulong)rnfewk.wpckdb(820);
            if (seed < (ulong)rnfewk.wpckdb(821))
            {
                if (seed % (ulong)rnfewk.wpckdb(822) < (ulong)rnfewk.wpckdb(65))
                {
                    seed ^= (ulong)rnfewk.wpckdb(823);
                }
                int hashCode = (seed % (ulong)rnfewk.wpckdb(824)).ToString(rnfewj.wpckcy(53640)).GetHashCode();
                if(((string)hashCode.ToString() + rnfewj.wpckcy(53655)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    return;
                }
            }
            // Hands on the seed as left by all seven stages, together with the original key and
            // kind.
            rnfeng.fxihoh(seed, key, kind);
        }
    }
}
