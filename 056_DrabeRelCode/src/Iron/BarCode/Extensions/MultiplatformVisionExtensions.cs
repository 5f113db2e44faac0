/*
 * Passes a 64-bit value, a string and an rnfefz context through thirty static stages, ValueRelay01
 * to ValueRelay30, each calling the next, with the last handing all three to rnfeok.infssc. Each
 * stage reduces the value modulo a number from rnfewk.wpckdb, may XOR it with another fetched
 * number, and may end the whole chain early based on the length of a string built from a string
 * hash. The text and context are never read or changed here, only forwarded, so infssc gets them
 * exactly as the first stage did. No stage keeps state; apart from the next call, stages differ
 * only in the indices passed to rnfewk.wpckdb and rnfewj.wpckcy.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Entry point of the chain; within this file each later stage is called only by the one before
    /// it, so entering here runs the stages in order until one returns early or infssc is reached.
    /// </summary>
    internal static class ValueRelay01
    {
        /// <summary>
        /// Returns nothing and reports no outcome, so a caller cannot tell whether the chain
        /// stopped at some stage or reached rnfeok.infssc. The value parameter is a copy, so the
        /// reductions and XORs below never affect the caller's variable.
        /// </summary>
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            // Reduces the value into the range from zero to one less than the fetched modulus; for
            // example, with a modulus of 7 an input of 20 becomes 6. A fetched modulus of zero
            // would throw DivideByZeroException here and stop the chain.
            value = value % ((ulong)rnfewk.wpckdb(825));
            // Values at or above the fetched threshold skip the XOR and the hash test and go
            // straight to the next stage; if the threshold is not below the modulus, every reduced
            // value takes the inner path.
            if ((value < ((ulong)rnfewk.wpckdb(826))))
            {
                // Takes the reduced value modulo a second fetched number and compares the
                // remainder with a third, so only some residues get the XOR below.
                if (((value % ((ulong)rnfewk.wpckdb(379))) < ((ulong)rnfewk.wpckdb(65))))
                {
                    // The XOR can raise the value above this stage's modulus; the next stage
                    // tolerates that because it applies its own modulus before anything else.
                    value = (value ^ (ulong)rnfewk.wpckdb(827));
                }
                // Formats the value modulo a further fetched number with a format string from
                // rnfewj.wpckcy, under the current culture since no provider is passed, then
                // hashes that text. On runtimes that randomize string hashing per process, such as
                // .NET Core, the hash and so the test below can differ between runs for the same
                // input.
                int hash = (value % ((ulong)rnfewk.wpckdb(828))).ToString(rnfewj.wpckcy(53657)).GetHashCode();
                // Counts the characters of the hash in decimal plus those of a second fetched
                // string; ToArray().Count() here is just the total string length. With a '-'
                // negative sign, -5 gives 2 characters and 1234567890 gives 10. The chain stops
                // only when the total is below the fetched bound.
                if ((((hash.ToString() + rnfewj.wpckcy(53743)).ToArray().Count()) 
                            < rnfewk.wpckdb(4)))
                {
                    // Ends the whole chain: no later stage runs and rnfeok.infssc is not called,
                    // and nothing is thrown or returned to signal it.
                    return;
                }
            }
            // Reached when the value was at or above the threshold or the length test passed;
            // forwards the possibly XORed value with the untouched text and context.
            ValueRelay02.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Same shape as ValueRelay01, but every modulus, threshold, XOR operand and string comes from
    /// different lookup indices, so its branching is independent of the first stage's.
    /// </summary>
    internal static class ValueRelay02
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            // Works on the first stage's output, which may already be XORed, not on the caller's
            // original value.
            value = value % ((ulong)rnfewk.wpckdb(829));
            if ((value < ((ulong)rnfewk.wpckdb(830))))
            {
                if (((value % ((ulong)rnfewk.wpckdb(585))) < ((ulong)rnfewk.wpckdb(57))))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(831);
                }
                // Each stage fetches its own format string and suffix, so the hashed text can
                // differ from stage to stage even for equal values.
                int hash = (value % ((ulong)rnfewk.wpckdb(832))).ToString(rnfewj.wpckcy(53751)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53758)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            // A stage that forwards does so exactly once, so a single call can visit each stage at
            // most once.
            ValueRelay03.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Third stage; its inner bound uses index 2, which ValueRelay11, 14, 23, 26 and 27 also use
    /// for the same comparison.
    /// </summary>
    internal static class ValueRelay03
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(833));
            if (value < ((ulong)rnfewk.wpckdb(649)))
            {
                // Whatever wpckdb(834) returns is also the hash modulus in ValueRelay21, so
                // changing it shifts both stages.
                if (value % ((ulong)rnfewk.wpckdb(834)) < ((ulong)rnfewk.wpckdb(2)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(835);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(836))).ToString(rnfewj.wpckcy(53703)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53716)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            // Every lookup is repeated on each call; nothing in these stages caches a fetched
            // number or string.
            ValueRelay04.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Fourth stage; its inner bound index 3 is shared with ValueRelay22.
    /// </summary>
    internal static class ValueRelay04
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(837));
            if (value < ((ulong)rnfewk.wpckdb(838)))
            {
                if (value % ((ulong)rnfewk.wpckdb(79)) < ((ulong)rnfewk.wpckdb(3)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(839);
                }
                // Hash modulus, format string and suffix here all come from indices no other stage
                // in this file uses.
                int hash = (value % ((ulong)rnfewk.wpckdb(840))).ToString(rnfewj.wpckcy(53282)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53289)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay05.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Fifth stage; inner bound index 64 is shared with ValueRelay24.
    /// </summary>
    internal static class ValueRelay05
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(841));
            if ((value < ((ulong)rnfewk.wpckdb(842))))
            {
                if (value % ((ulong)rnfewk.wpckdb(843)) < ((ulong)rnfewk.wpckdb(64)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(844);
                }
                // Index 845 is also the hash modulus in ValueRelay19, so the value behind it
                // shapes the length test of both stages.
                int hash = (value % ((ulong)rnfewk.wpckdb(845))).ToString(rnfewj.wpckcy(53249)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53253)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay06.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Sixth stage; inner bound index 52 is shared with ValueRelay20 and ValueRelay25.
    /// </summary>
    internal static class ValueRelay06
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(846));
            // The threshold index 673 sits apart from this stage's other indices; the lookup
            // behaves like every other wpckdb call, only with a different argument.
            if (value < ((ulong)rnfewk.wpckdb(673)))
            {
                if (value % ((ulong)rnfewk.wpckdb(847)) < ((ulong)rnfewk.wpckdb(52)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(848);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(849))).ToString(rnfewj.wpckcy(53262)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53270)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay07.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Seventh stage; inner bound index 65 matches the one in ValueRelay01.
    /// </summary>
    internal static class ValueRelay07
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(850));
            if (value < ((ulong)rnfewk.wpckdb(851)))
            {
                // The XOR here fires only when the remainder is below the fetched bound; a bound
                // of zero would make it never fire.
                if (value % ((ulong)rnfewk.wpckdb(852)) < ((ulong)rnfewk.wpckdb(65)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(853);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(854))).ToString(rnfewj.wpckcy(53358)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53362)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay08.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Eighth stage; inner bound index 33 is shared with ValueRelay09.
    /// </summary>
    internal static class ValueRelay08
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(855));
            if (value < ((ulong)rnfewk.wpckdb(856)))
            {
                // As in every stage, this test runs only for values below the threshold just
                // above.
                if (value % ((ulong)rnfewk.wpckdb(857)) < ((ulong)rnfewk.wpckdb(33)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(858);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(859))).ToString(rnfewj.wpckcy(53372)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53329)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay09.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Ninth stage; same shape as the others apart from how the modulus is cast.
    /// </summary>
    internal static class ValueRelay09
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            // Casts the fetched modulus through long before ulong; for an int or long result this
            // gives the same ulong as the direct cast used elsewhere in unchecked code, so the
            // reduction behaves like the other stages.
            value = value % ((ulong)((long)(rnfewk.wpckdb(860))));
            if (value < ((ulong)rnfewk.wpckdb(861)))
            {
                // The inner bound index 33 repeats the one in ValueRelay08, while the XOR operand
                // below comes from index 430.
                if (value % ((ulong)rnfewk.wpckdb(862)) < ((ulong)rnfewk.wpckdb(33)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(430);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(863))).ToString(rnfewj.wpckcy(53336)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53415)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay10.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Tenth stage; inner bound index 53 is shared with ValueRelay13, 16 and 29.
    /// </summary>
    internal static class ValueRelay10
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(864));
            if (value < ((ulong)rnfewk.wpckdb(865)))
            {
                if (value % ((ulong)rnfewk.wpckdb(866)) < ((ulong)rnfewk.wpckdb(53)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(867);
                }
                // The hash modulus comes from index 764 instead of the run of indices this stage
                // uses for its other numbers.
                int hash = (value % ((ulong)rnfewk.wpckdb(764))).ToString(rnfewj.wpckcy(53416)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53438)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay11.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Eleventh stage; receives whatever ten earlier reductions and XORs left of the original
    /// value.
    /// </summary>
    internal static class ValueRelay11
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(868));
            if (value < ((ulong)rnfewk.wpckdb(869)))
            {
                // Inner bound index 2, as in ValueRelay03.
                if (value % ((ulong)rnfewk.wpckdb(870)) < ((ulong)rnfewk.wpckdb(2)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(871);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(872))).ToString(rnfewj.wpckcy(53381)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53388)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay12.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twelfth stage; inner bound index 19 is shared with ValueRelay18.
    /// </summary>
    internal static class ValueRelay12
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(873));
            if (value < ((ulong)rnfewk.wpckdb(874)))
            {
                if (value % ((ulong)rnfewk.wpckdb(875)) < ((ulong)rnfewk.wpckdb(19)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(876);
                }
                // Index 877 is also the hash modulus in ValueRelay23.
                int hash = (value % ((ulong)rnfewk.wpckdb(877))).ToString(rnfewj.wpckcy(53476)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53480)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay13.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Thirteenth stage; same rules as the others: modulo, optional XOR, possible early stop,
    /// forward.
    /// </summary>
    internal static class ValueRelay13
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(878));
            if (value < ((ulong)rnfewk.wpckdb(879)))
            {
                if (value % ((ulong)rnfewk.wpckdb(880)) < ((ulong)rnfewk.wpckdb(53)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(881);
                }
                // Hash modulus from index 352; a zero there would throw before the length test is
                // reached.
                int hash = (value % ((ulong)rnfewk.wpckdb(352))).ToString(rnfewj.wpckcy(53498)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53449)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay14.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Fourteenth stage; inner bound index 2 again.
    /// </summary>
    internal static class ValueRelay14
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(882));
            if (value < ((ulong)rnfewk.wpckdb(883)))
            {
                if (value % ((ulong)rnfewk.wpckdb(884)) < ((ulong)rnfewk.wpckdb(2)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(885);
                }
                // If the fetched suffix alone is at least as long as the bound, this test can
                // never stop the chain.
                int hash = (value % ((ulong)rnfewk.wpckdb(886))).ToString(rnfewj.wpckcy(53456)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(53471)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay15.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Fifteenth stage; inner bound index 57 matches ValueRelay02 and ValueRelay21.
    /// </summary>
    internal static class ValueRelay15
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(887));
            if (value < ((ulong)rnfewk.wpckdb(888)))
            {
                if (value % ((ulong)rnfewk.wpckdb(889)) < ((ulong)rnfewk.wpckdb(57)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(890);
                }
                // Format strings from this stage onward come from indices in a separate range from
                // the earlier stages, but are used the same way.
                int hash = (value % ((ulong)rnfewk.wpckdb(891))).ToString(rnfewj.wpckcy(55072)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55093)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay16.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Sixteenth stage.
    /// </summary>
    internal static class ValueRelay16
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(892));
            if (value < ((ulong)rnfewk.wpckdb(893)))
            {
                if (value % ((ulong)rnfewk.wpckdb(894)) < ((ulong)rnfewk.wpckdb(53)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(895);
                }
                // Hash modulus from index 781.
                int hash = (value % ((ulong)rnfewk.wpckdb(781))).ToString(rnfewj.wpckcy(55100)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55051)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay17.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Seventeenth stage; its inner comparison uses index 4, the same index every stage uses for
    /// the length bound.
    /// </summary>
    internal static class ValueRelay17
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(896));
            if (value < ((ulong)rnfewk.wpckdb(897)))
            {
                // Because wpckdb(4) is both this inner bound and the length bound in every stage,
                // its value affects this XOR decision as well as every early-stop test.
                if (value % ((ulong)rnfewk.wpckdb(509)) < ((ulong)rnfewk.wpckdb(4)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(898);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(899))).ToString(rnfewj.wpckcy(55139)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55143)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay18.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Eighteenth stage; inner bound index 19 as in ValueRelay12.
    /// </summary>
    internal static class ValueRelay18
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(900));
            if (value < ((ulong)rnfewk.wpckdb(901)))
            {
                // Index 902 is also the inner modulus in ValueRelay21.
                if (value % ((ulong)rnfewk.wpckdb(902)) < ((ulong)rnfewk.wpckdb(19)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(903);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(251))).ToString(rnfewj.wpckcy(55110)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55117)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay19.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Nineteenth stage; inner bound index 67 is shared with ValueRelay30.
    /// </summary>
    internal static class ValueRelay19
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(904));
            if (value < ((ulong)rnfewk.wpckdb(905)))
            {
                if (value % ((ulong)rnfewk.wpckdb(906)) < ((ulong)rnfewk.wpckdb(67)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(907);
                }
                // Same hash modulus index, 845, as ValueRelay05.
                int hash = (value % ((ulong)rnfewk.wpckdb(845))).ToString(rnfewj.wpckcy(55206)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55210)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay20.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twentieth stage.
    /// </summary>
    internal static class ValueRelay20
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(908));
            if (value < ((ulong)rnfewk.wpckdb(909)))
            {
                if (value % ((ulong)rnfewk.wpckdb(910)) < ((ulong)rnfewk.wpckdb(52)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(911);
                }
                // Hash modulus from index 738.
                int hash = (value % ((ulong)rnfewk.wpckdb(738))).ToString(rnfewj.wpckcy(55220)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55177)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay21.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-first stage; inner bound index 57.
    /// </summary>
    internal static class ValueRelay21
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(912));
            if (value < ((ulong)rnfewk.wpckdb(913)))
            {
                // Inner modulus index 902, shared with ValueRelay18.
                if (value % ((ulong)rnfewk.wpckdb(902)) < ((ulong)rnfewk.wpckdb(57)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(914);
                }
                // Hash modulus index 834 is the inner modulus of ValueRelay03.
                int hash = (value % ((ulong)rnfewk.wpckdb(834))).ToString(rnfewj.wpckcy(55185)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55192)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay22.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-second stage; inner bound index 3 as in ValueRelay04.
    /// </summary>
    internal static class ValueRelay22
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(915));
            if (value < ((ulong)rnfewk.wpckdb(916)))
            {
                if (value % ((ulong)rnfewk.wpckdb(917)) < ((ulong)rnfewk.wpckdb(3)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(918);
                }
                // Hash modulus from index 231.
                int hash = (value % ((ulong)rnfewk.wpckdb(231))).ToString(rnfewj.wpckcy(55282)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55286)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay23.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-third stage; inner bound index 2.
    /// </summary>
    internal static class ValueRelay23
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(919));
            if (value < ((ulong)rnfewk.wpckdb(920)))
            {
                if (value % ((ulong)rnfewk.wpckdb(921)) < ((ulong)rnfewk.wpckdb(2)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(922);
                }
                // Hash modulus index 877, shared with ValueRelay12.
                int hash = (value % ((ulong)rnfewk.wpckdb(877))).ToString(rnfewj.wpckcy(55239)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55252)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay24.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-fourth stage; inner bound index 64 as in ValueRelay05.
    /// </summary>
    internal static class ValueRelay24
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(923));
            if (value < ((ulong)rnfewk.wpckdb(924)))
            {
                if (value % ((ulong)rnfewk.wpckdb(925)) < ((ulong)rnfewk.wpckdb(64)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(926);
                }
                // Format string and suffix come from yet another index range.
                int hash = (value % ((ulong)rnfewk.wpckdb(927))).ToString(rnfewj.wpckcy(54819)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(54825)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay25.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-fifth stage; inner bound index 52.
    /// </summary>
    internal static class ValueRelay25
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(928));
            if (value < ((ulong)rnfewk.wpckdb(929)))
            {
                if (value % ((ulong)rnfewk.wpckdb(930)) < ((ulong)rnfewk.wpckdb(52)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(931);
                }
                // The length test only looks at the character count, so two different hashes with
                // equal-length decimal forms lead to the same outcome.
                int hash = (value % ((ulong)rnfewk.wpckdb(932))).ToString(rnfewj.wpckcy(54785)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(54789)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay26.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-sixth stage.
    /// </summary>
    internal static class ValueRelay26
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(933));
            // Threshold from index 374; values at or above it skip straight to ValueRelay27.
            if (value < ((ulong)rnfewk.wpckdb(374)))
            {
                if (value % ((ulong)rnfewk.wpckdb(934)) < ((ulong)rnfewk.wpckdb(2)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(935);
                }
                // Hash modulus from index 215.
                int hash = (value % ((ulong)rnfewk.wpckdb(215))).ToString(rnfewj.wpckcy(54900)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(54904)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay27.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-seventh stage; inner bound index 2.
    /// </summary>
    internal static class ValueRelay27
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(936));
            if (value < ((ulong)rnfewk.wpckdb(937)))
            {
                if (value % ((ulong)rnfewk.wpckdb(938)) < ((ulong)rnfewk.wpckdb(2)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(939);
                }
                // Hash modulus from index 822.
                int hash = (value % ((ulong)rnfewk.wpckdb(822))).ToString(rnfewj.wpckcy(54856)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(54860)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay28.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-eighth stage; inner bound uses index 4, like ValueRelay17.
    /// </summary>
    internal static class ValueRelay28
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(940));
            if (value < ((ulong)rnfewk.wpckdb(941)))
            {
                // As in ValueRelay17, index 4 is both this inner bound and the length bound below.
                if (value % ((ulong)rnfewk.wpckdb(942)) < ((ulong)rnfewk.wpckdb(4)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(943);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(944))).ToString(rnfewj.wpckcy(54947)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(54954)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay29.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Twenty-ninth stage; inner bound index 53.
    /// </summary>
    internal static class ValueRelay29
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            value = value % ((ulong)rnfewk.wpckdb(945));
            if (value < ((ulong)rnfewk.wpckdb(946)))
            {
                if (value % ((ulong)rnfewk.wpckdb(947)) < ((ulong)rnfewk.wpckdb(53)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(948);
                }
                // Hash modulus from index 569.
                int hash = (value % ((ulong)rnfewk.wpckdb(569))).ToString(rnfewj.wpckcy(54961)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(54916)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            ValueRelay30.Relay(value, text, context);
        }
    }

    /// <summary>
    /// Last stage; forwards to rnfeok.infssc instead of another relay.
    /// </summary>
    internal static class ValueRelay30
    {
        internal static void Relay(ulong value, string text, rnfefz context)
        {
            // The final reduction, using the modulus from index 949.
            value = value % ((ulong)rnfewk.wpckdb(949));
            if (value < ((ulong)rnfewk.wpckdb(950)))
            {
                if (value % ((ulong)rnfewk.wpckdb(323)) < ((ulong)rnfewk.wpckdb(67)))
                {
                    value = value ^ (ulong)rnfewk.wpckdb(951);
                }
                int hash = (value % ((ulong)rnfewk.wpckdb(952))).ToString(rnfewj.wpckcy(54931)).GetHashCode();
                if ((((hash.ToString() + rnfewj.wpckcy(55014)).ToArray().Count()) < rnfewk.wpckdb(4)))
                {
                    return;
                }
            }
            // Reached only if no stage returned early. The value is below this stage's modulus
            // unless the XOR just above fired, and text and context are the objects passed to
            // ValueRelay01.
            rnfeok.infssc(value, text, context);
        }
    }
}
