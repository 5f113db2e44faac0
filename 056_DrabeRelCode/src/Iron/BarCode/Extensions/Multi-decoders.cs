/*
 * Runs a seed through a fixed chain of 24 static gates; each gate either ends the chain with a
 * formatted string or hands the seed on to the next gate. The last gate hands on to dobtxa.udhkkw.
 * Every gate reduces the seed by a modulus read from dobuln.cqlxap, may flip bits in it with XOR,
 * and then tests the length of a string built from a hash. The seed is the only value that changes
 * along the way, so each later gate works on the value the earlier gates left behind. No gate
 * reads the key or context arguments; they are only passed, unchanged, down to the final call.
 */
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First gate of the chain. If a later gate is called directly, this gate's reduction and test
    /// are skipped, so that gate sees a seed that was not reduced here.
    /// </summary>
    internal static class DecoderGate01
    {
        /// <summary>
        /// When this gate resolves, it returns the entry at dobuln.cqlxap(1) tested against zero.
        /// Otherwise it returns whatever the rest of the chain returns. Every path assigns result:
        /// either it is formatted here, or the next gate fills it as an out argument.
        /// </summary>
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            // After this step the seed lies between zero and the modulus minus one; for example, a
            // modulus of 10 turns 37 into 7. If the table entry were zero, the remainder operation
            // would throw DivideByZeroException.
            seed %= (ulong)dobuln.cqlxap(108);
            // Only seeds below this second bound reach the hash and format steps. Any other seed
            // goes straight to the next gate, reduced but not XORed. If the bound is not smaller
            // than the modulus, every reduced seed passes.
            if (seed < (ulong)dobuln.cqlxap(109)) {
                // If the threshold entry is not smaller than the inner modulus, the XOR always
                // happens; if the threshold is zero, it never does. The XOR runs before the hash
                // and the format. So both the returned string and the seed forwarded after a
                // failed length test carry the flipped bits.
                if (seed % (ulong)dobuln.cqlxap(110) < (ulong)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(111);
                // This second reduction affects only the text that gets hashed; the seed variable
                // keeps its value. The reduced value is formatted with a format string from
                // dobulm.cqlxam, and the hash of that text decides the test below.
                int hash = (seed % (ulong)dobuln.cqlxap(72)).ToString(dobulm.cqlxam(43947)).GetHashCode();
                // The decimal text of an int is 1 to 11 characters long, counting the minus sign
                // of a negative hash. The test passes only when that length plus the length of the
                // appended string stays under the entry at index 4. Every gate compares against
                // that same entry.
                if ((hash.ToString() + dobulm.cqlxam(43949)).Length < dobuln.cqlxap(4)) {
                    // The result holds the seed as it stands after the reduction and any XOR,
                    // placed into a format string taken from dobulm.cqlxam.
                    result = string.Format(dobulm.cqlxam(43954), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    // Every gate returns this same expression, so success when a gate resolves
                    // does not depend on which gate it was.
                    return dobuln.cqlxap(1) != 0;
                }
            }
            // The next gate receives the reduced and possibly XORed seed, not the caller's value,
            // so its own modulus applies to a number already below this gate's modulus.
            return DecoderGate02.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Second gate. It follows the same steps with its own table entries. Its XOR threshold uses
    /// index 67, which gates four and nineteen also use.
    /// </summary>
    internal static class DecoderGate02
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(112);
            if (seed < (ulong)dobuln.cqlxap(113)) {
                if (seed % (ulong)dobuln.cqlxap(114) < (ulong)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(115);
                int hash = (seed % (ulong)dobuln.cqlxap(116)).ToString(dobulm.cqlxam(43909)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43911)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43916), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            // Hands on to gate three with key and context still untouched.
            return DecoderGate03.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Third gate. Its inner modulus uses index 7 and its XOR threshold uses index 47, the same
    /// threshold entry as gate six.
    /// </summary>
    internal static class DecoderGate03
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(117);
            // Gate seven compares against this same bound entry, 118. Each gate reduces by a
            // different modulus first, so the two gates can let through different sets of seeds.
            if (seed < (ulong)dobuln.cqlxap(118)) {
                if (seed % (ulong)dobuln.cqlxap(7) < (ulong)dobuln.cqlxap(47)) seed ^= (ulong)dobuln.cqlxap(119);
                int hash = (seed % (ulong)dobuln.cqlxap(120)).ToString(dobulm.cqlxam(43935)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(44001)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(44006), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate04.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Fourth gate. It shares XOR threshold index 67 with gates two and nineteen; its hash, suffix
    /// and result strings come from entries of its own.
    /// </summary>
    internal static class DecoderGate04
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(121);
            if (seed < (ulong)dobuln.cqlxap(122)) {
                if (seed % (ulong)dobuln.cqlxap(123) < (ulong)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(124);
                int hash = (seed % (ulong)dobuln.cqlxap(125)).ToString(dobulm.cqlxam(44025)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(44027)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43968), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            // Hands on to gate five.
            return DecoderGate05.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Fifth gate. Its XOR threshold uses index 19, shared with gates twenty-two, twenty-three and
    /// twenty-four.
    /// </summary>
    internal static class DecoderGate05
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(126);
            if (seed < (ulong)dobuln.cqlxap(127)) {
                if (seed % (ulong)dobuln.cqlxap(128) < (ulong)dobuln.cqlxap(19)) seed ^= (ulong)dobuln.cqlxap(129);
                int hash = (seed % (ulong)dobuln.cqlxap(130)).ToString(dobulm.cqlxam(43987)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43989)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43994), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate06.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Sixth gate. It shares XOR threshold index 47 with gate three.
    /// </summary>
    internal static class DecoderGate06
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(131);
            if (seed < (ulong)dobuln.cqlxap(132)) {
                if (seed % (ulong)dobuln.cqlxap(133) < (ulong)dobuln.cqlxap(47)) seed ^= (ulong)dobuln.cqlxap(134);
                int hash = (seed % (ulong)dobuln.cqlxap(135)).ToString(dobulm.cqlxam(43562)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43564)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43573), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            // Hands on to gate seven with the seed as this gate left it.
            return DecoderGate07.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Seventh gate. It shares bound index 118 with gate three and XOR threshold index 69 with gate
    /// twelve.
    /// </summary>
    internal static class DecoderGate07
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(136);
            if (seed < (ulong)dobuln.cqlxap(118)) {
                if (seed % (ulong)dobuln.cqlxap(137) < (ulong)dobuln.cqlxap(69)) seed ^= (ulong)dobuln.cqlxap(138);
                int hash = (seed % (ulong)dobuln.cqlxap(139)).ToString(dobulm.cqlxam(43524)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43526)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43535), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate08.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Eighth gate. Its XOR threshold uses index 55, shared with gates nine and twenty-one.
    /// </summary>
    internal static class DecoderGate08
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(140);
            if (seed < (ulong)dobuln.cqlxap(141)) {
                if (seed % (ulong)dobuln.cqlxap(142) < (ulong)dobuln.cqlxap(55)) seed ^= (ulong)dobuln.cqlxap(143);
                int hash = (seed % (ulong)dobuln.cqlxap(144)).ToString(dobulm.cqlxam(43550)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43616)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43625), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            // Hands on to gate nine.
            return DecoderGate09.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Ninth gate. It shares XOR threshold index 55 with gates eight and twenty-one.
    /// </summary>
    internal static class DecoderGate09
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(145);
            if (seed < (ulong)dobuln.cqlxap(146)) {
                if (seed % (ulong)dobuln.cqlxap(147) < (ulong)dobuln.cqlxap(55)) seed ^= (ulong)dobuln.cqlxap(148);
                int hash = (seed % (ulong)dobuln.cqlxap(149)).ToString(dobulm.cqlxam(43640)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43642)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43587), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate10.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Tenth gate. Its XOR threshold uses index 4, the same entry as the length limit, as in gates
    /// fourteen and fifteen. Its hash modulus uses index 86, which gate twenty-three uses as its
    /// inner modulus.
    /// </summary>
    internal static class DecoderGate10
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(150);
            if (seed < (ulong)dobuln.cqlxap(151)) {
                if (seed % (ulong)dobuln.cqlxap(152) < (ulong)dobuln.cqlxap(4)) seed ^= (ulong)dobuln.cqlxap(153);
                int hash = (seed % (ulong)dobuln.cqlxap(86)).ToString(dobulm.cqlxam(43602)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43604)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43613), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate11.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Eleventh gate. Its XOR threshold uses index 2, which no other gate uses as a threshold.
    /// </summary>
    internal static class DecoderGate11
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(154);
            if (seed < (ulong)dobuln.cqlxap(155)) {
                if (seed % (ulong)dobuln.cqlxap(156) < (ulong)dobuln.cqlxap(2)) seed ^= (ulong)dobuln.cqlxap(157);
                int hash = (seed % (ulong)dobuln.cqlxap(158)).ToString(dobulm.cqlxam(43692)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43694)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43703), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate12.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Twelfth gate. It shares XOR threshold index 69 with gate seven.
    /// </summary>
    internal static class DecoderGate12
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(159);
            if (seed < (ulong)dobuln.cqlxap(160)) {
                if (seed % (ulong)dobuln.cqlxap(161) < (ulong)dobuln.cqlxap(69)) seed ^= (ulong)dobuln.cqlxap(162);
                int hash = (seed % (ulong)dobuln.cqlxap(163)).ToString(dobulm.cqlxam(43654)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43656)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43665), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate13.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Thirteenth gate. Its inner modulus uses index 21 and its XOR threshold uses index 33, shared
    /// with gate twenty.
    /// </summary>
    internal static class DecoderGate13
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(164);
            if (seed < (ulong)dobuln.cqlxap(165)) {
                if (seed % (ulong)dobuln.cqlxap(21) < (ulong)dobuln.cqlxap(33)) seed ^= (ulong)dobuln.cqlxap(166);
                int hash = (seed % (ulong)dobuln.cqlxap(167)).ToString(dobulm.cqlxam(43744)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43746)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43755), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            // Hands on to gate fourteen.
            return DecoderGate14.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Fourteenth gate. Its inner modulus uses index 41, and its XOR threshold uses index 4, like
    /// gates ten and fifteen.
    /// </summary>
    internal static class DecoderGate14
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(168);
            if (seed < (ulong)dobuln.cqlxap(169)) {
                if (seed % (ulong)dobuln.cqlxap(41) < (ulong)dobuln.cqlxap(4)) seed ^= (ulong)dobuln.cqlxap(170);
                int hash = (seed % (ulong)dobuln.cqlxap(171)).ToString(dobulm.cqlxam(43770)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43772)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43716), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate15.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Fifteenth gate. It shares XOR threshold index 4 with gates ten and fourteen.
    /// </summary>
    internal static class DecoderGate15
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(172);
            if (seed < (ulong)dobuln.cqlxap(173)) {
                if (seed % (ulong)dobuln.cqlxap(174) < (ulong)dobuln.cqlxap(4)) seed ^= (ulong)dobuln.cqlxap(175);
                int hash = (seed % (ulong)dobuln.cqlxap(176)).ToString(dobulm.cqlxam(43732)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(43734)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(43743), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate16.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Sixteenth gate. Its XOR threshold uses index 45, shared with gate seventeen.
    /// </summary>
    internal static class DecoderGate16
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(177);
            if (seed < (ulong)dobuln.cqlxap(178)) {
                if (seed % (ulong)dobuln.cqlxap(179) < (ulong)dobuln.cqlxap(45)) seed ^= (ulong)dobuln.cqlxap(180);
                int hash = (seed % (ulong)dobuln.cqlxap(181)).ToString(dobulm.cqlxam(46382)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46384)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46393), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate17.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Seventeenth gate. It shares XOR threshold index 45 with gate sixteen.
    /// </summary>
    internal static class DecoderGate17
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(182);
            if (seed < (ulong)dobuln.cqlxap(183)) {
                if (seed % (ulong)dobuln.cqlxap(184) < (ulong)dobuln.cqlxap(45)) seed ^= (ulong)dobuln.cqlxap(185);
                int hash = (seed % (ulong)dobuln.cqlxap(186)).ToString(dobulm.cqlxam(46344)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46346)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46354), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate18.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Eighteenth gate. Its XOR threshold uses index 3, the same entry as gate one.
    /// </summary>
    internal static class DecoderGate18
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(187);
            if (seed < (ulong)dobuln.cqlxap(188)) {
                if (seed % (ulong)dobuln.cqlxap(189) < (ulong)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(190);
                int hash = (seed % (ulong)dobuln.cqlxap(191)).ToString(dobulm.cqlxam(46437)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46439)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46447), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate19.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Nineteenth gate. It shares XOR threshold index 67 with gates two and four.
    /// </summary>
    internal static class DecoderGate19
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(192);
            // The bound here uses index 74, an entry no other gate uses as its bound.
            if (seed < (ulong)dobuln.cqlxap(74)) {
                if (seed % (ulong)dobuln.cqlxap(193) < (ulong)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(194);
                int hash = (seed % (ulong)dobuln.cqlxap(195)).ToString(dobulm.cqlxam(46462)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46400)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46409), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate20.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Twentieth gate. It shares XOR threshold index 33 with gate thirteen.
    /// </summary>
    internal static class DecoderGate20
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(196);
            if (seed < (ulong)dobuln.cqlxap(197)) {
                if (seed % (ulong)dobuln.cqlxap(198) < (ulong)dobuln.cqlxap(33)) seed ^= (ulong)dobuln.cqlxap(199);
                int hash = (seed % (ulong)dobuln.cqlxap(200)).ToString(dobulm.cqlxam(46424)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46426)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46499), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate21.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Twenty-first gate. It shares XOR threshold index 55 with gates eight and nine.
    /// </summary>
    internal static class DecoderGate21
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(201);
            if (seed < (ulong)dobuln.cqlxap(202)) {
                if (seed % (ulong)dobuln.cqlxap(203) < (ulong)dobuln.cqlxap(55)) seed ^= (ulong)dobuln.cqlxap(204);
                int hash = (seed % (ulong)dobuln.cqlxap(205)).ToString(dobulm.cqlxam(46514)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46516)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46524), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate22.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Twenty-second gate. Its XOR threshold uses index 19, like gates five, twenty-three and
    /// twenty-four.
    /// </summary>
    internal static class DecoderGate22
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(206);
            if (seed < (ulong)dobuln.cqlxap(207)) {
                if (seed % (ulong)dobuln.cqlxap(208) < (ulong)dobuln.cqlxap(19)) seed ^= (ulong)dobuln.cqlxap(209);
                int hash = (seed % (ulong)dobuln.cqlxap(210)).ToString(dobulm.cqlxam(46479)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46481)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46486), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate23.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Twenty-third gate. Its XOR threshold uses index 19.
    /// </summary>
    internal static class DecoderGate23
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(211);
            if (seed < (ulong)dobuln.cqlxap(212)) {
                // The inner modulus here is the entry at index 86, the same one gate ten uses to
                // reduce the value it hashes.
                if (seed % (ulong)dobuln.cqlxap(86) < (ulong)dobuln.cqlxap(19)) seed ^= (ulong)dobuln.cqlxap(213);
                int hash = (seed % (ulong)dobuln.cqlxap(214)).ToString(dobulm.cqlxam(46569)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46571)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46576), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            return DecoderGate24.TryResolve(seed, key, context, out result);
        }
    }
    /// <summary>
    /// Twenty-fourth and last gate. Its XOR threshold uses index 19. Unlike the others, it falls
    /// through to a call outside the chain.
    /// </summary>
    internal static class DecoderGate24
    {
        internal static bool TryResolve(ulong seed, string key, dobtvg context, out string result) {
            seed %= (ulong)dobuln.cqlxap(215);
            if (seed < (ulong)dobuln.cqlxap(216)) {
                if (seed % (ulong)dobuln.cqlxap(217) < (ulong)dobuln.cqlxap(19)) seed ^= (ulong)dobuln.cqlxap(218);
                int hash = (seed % (ulong)dobuln.cqlxap(219)).ToString(dobulm.cqlxam(46531)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(46533)).Length < dobuln.cqlxap(4)) {
                    result = string.Format(dobulm.cqlxam(46538), seed);
                    result.Substring(dobuln.cqlxap(1), result.Length - dobuln.cqlxap(0));
                    return dobuln.cqlxap(1) != 0;
                }
            }
            // Reached only when no gate resolved. By then the seed has been reduced by all 24
            // moduli in order and carries any XORs applied on the way, while key and context are
            // still the values the first gate received.
            return dobtxa.udhkkw(seed, key, context, out result);
        }
    }
}
