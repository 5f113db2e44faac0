/*
 * Runs a ulong value through a fixed chain of twenty-three static steps, each of which either
 * writes a formatted string to result and returns, or passes control on to the next step. Every
 * step reduces the value by a modulus and may flip bits with an XOR. It then hashes a string made
 * from the reduced value and tests the length of text built from that hash. A step that fails the
 * test calls the next step's Evaluate with its modified value and the untouched text and context,
 * and the last step hands everything to orraui.mcsnsp. Each numeric and string constant is fetched
 * by index through orrbkn.jcomog and orrbkm.jcomod at the point where it is used.
 */
using System;
using System.Linq;
using DrabeRelCode;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First link of the chain; starting here runs the steps in order as nested calls until one of
    /// them returns.
    /// </summary>
    internal static class CheckChainStep01
    {
        /// <summary>
        /// text and context are never read in any step; they are only forwarded, so the final call
        /// to orraui.mcsnsp receives them as the caller passed them. result is assigned on every
        /// path, either here or through the next step's out parameter.
        /// </summary>
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            // The reduced value, not the caller's original, is what later steps receive. In an
            // unchecked context the double cast sign-extends a negative result, so -1 would become
            // 18446744073709551615 before being used as the modulus.
            value %= (ulong)(long)orrbkn.jcomog(189);
            // When the value is at or above this bound, the rest of the step is skipped and only
            // the reduction is carried forward.
            if (value < (ulong)(long)orrbkn.jcomog(190))
            {
                // This remainder test only decides whether the XOR below is applied; it has no
                // bearing on whether the step can return.
                if (value % (ulong)(long)orrbkn.jcomog(191) < (ulong)(long)orrbkn.jcomog(56))
                {
                    // The XOR can raise the value above this step's modulus; the next step's
                    // reduction brings it back down. The XORed value feeds both the hash below and
                    // the formatted result.
                    value ^= (ulong)orrbkn.jcomog(192);
                }
                // The hash comes from string.GetHashCode on the formatted remainder. On runtimes
                // that randomize string hashes per process, this number, and so whether the step
                // returns, can differ from one run to the next.
                int hash = (value % (ulong)(long)orrbkn.jcomog(193)).ToString(orrbkm.jcomod(49321)).GetHashCode();
                // Counts the characters of the hash's decimal text joined to a decoded suffix. The
                // hash text alone is one to eleven characters, e.g. 7 gives "7" and -2147483648
                // gives eleven, so the step passes only when that text plus the suffix stays under
                // the threshold.
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49318)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    // The value is formatted as this step left it, after the reduction and any
                    // XOR, so the text differs from the caller's input whenever either of those
                    // changed it.
                    result = string.Format(orrbkm.jcomod(49294), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    // A step that reaches this return never calls the steps after it, so later
                    // steps only see values that failed every earlier test.
                    return orrbkn.jcomog(1) != 0;
                }
            }

            // The chain's boolean and result are whatever the first step that returns, or the
            // final call, produces.
            return CheckChainStep02.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Entered from step one when that step did not return, with a value that has already been
    /// through step one's reduction and possible XOR.
    /// </summary>
    internal static class CheckChainStep02
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            // If the value is already below this modulus, the reduction leaves it as it is; it
            // changes only when step one's XOR or the original size left it larger.
            value %= (ulong)(long)orrbkn.jcomog(194);
            if (value < (ulong)(long)orrbkn.jcomog(195))
            {
                if (value % (ulong)(long)orrbkn.jcomog(196) < (ulong)(long)orrbkn.jcomog(3))
                {
                    value ^= (ulong)orrbkn.jcomog(197);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(107)).ToString(orrbkm.jcomod(49309)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49529)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    // Because each step formats its own modified value, the same input can yield
                    // different text depending on which step returns.
                    result = string.Format(orrbkm.jcomod(49496), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep03.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Third link; it follows the same pattern, with its own modulus, bound, XOR constant and
    /// format strings.
    /// </summary>
    internal static class CheckChainStep03
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            // If jcomog returns zero for a modulus index, the % operator throws
            // DivideByZeroException; no step catches exceptions, so this ends the whole chain.
            value %= (ulong)(long)orrbkn.jcomog(198);
            if (value < (ulong)(long)orrbkn.jcomog(199))
            {
                if (value % (ulong)(long)orrbkn.jcomog(200) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(201);
                }
                // ulong.ToString(format) uses the current culture's number formatting. For
                // culture-sensitive formats, the hashed text, and so this step's outcome, can
                // change with the thread culture.
                int hash = (value % (ulong)(long)orrbkn.jcomog(202)).ToString(orrbkm.jcomod(49449)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49453)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    // string.Format without a provider also uses the current culture when it
                    // formats the value into result.
                    result = string.Format(orrbkm.jcomod(49468), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep04.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Fourth link; like the others, it keeps no state between calls, and everything it needs
    /// arrives through its parameters or is fetched by index.
    /// </summary>
    internal static class CheckChainStep04
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(203);
            if (value < (ulong)(long)orrbkn.jcomog(204))
            {
                if (value % (ulong)(long)orrbkn.jcomog(205) < (ulong)(long)orrbkn.jcomog(80))
                {
                    value ^= (ulong)orrbkn.jcomog(206);
                }
                // The hash modulus is separate from the step's main modulus, so the hashed
                // remainder can be smaller than the value that is XORed and passed on.
                int hash = (value % (ulong)(long)orrbkn.jcomog(207)).ToString(orrbkm.jcomod(49311)).GetHashCode();
                // ToArray().Count() equals the concatenated string's length, taken from a copied
                // char array on every call.
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49299)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49514), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep05.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Fifth link; it is reached with a value already bounded by four reductions, each possibly
    /// followed by an XOR.
    /// </summary>
    internal static class CheckChainStep05
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(208);
            if (value < (ulong)(long)orrbkn.jcomog(209))
            {
                if (value % (ulong)(long)orrbkn.jcomog(22) < (ulong)(long)orrbkn.jcomog(34))
                {
                    // As in every step, the XOR happens before the hash is taken, so a flipped
                    // value is what the length test and result depend on.
                    value ^= (ulong)orrbkn.jcomog(210);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(211)).ToString(orrbkm.jcomod(49531)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49520)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49483), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep06.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Sixth link.
    /// </summary>
    internal static class CheckChainStep06
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(212);
            // This bound and the modulus above are fetched separately. If the bound is not below
            // the modulus, every reduced value passes this check.
            if (value < (ulong)(long)orrbkn.jcomog(213))
            {
                if (value % (ulong)(long)orrbkn.jcomog(42) < (ulong)(long)orrbkn.jcomog(3))
                {
                    value ^= (ulong)orrbkn.jcomog(214);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(215)).ToString(orrbkm.jcomod(49455)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49444)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49421), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep07.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Seventh link; failing it costs one more nested call, and the chain is up to twenty-three
    /// frames deep before orraui.mcsnsp runs.
    /// </summary>
    internal static class CheckChainStep07
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(216);
            if (value < (ulong)(long)orrbkn.jcomog(217))
            {
                if (value % (ulong)(long)orrbkn.jcomog(218) < (ulong)(long)orrbkn.jcomog(3))
                {
                    value ^= (ulong)orrbkn.jcomog(219);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(220)).ToString(orrbkm.jcomod(49427)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49641)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49648), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep08.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Eighth link.
    /// </summary>
    internal static class CheckChainStep08
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(221);
            if (value < (ulong)(long)orrbkn.jcomog(222))
            {
                // The sub-test compares one remainder against a second decoded number. When that
                // number is zero, an unsigned remainder is never below it and the XOR is never
                // applied.
                if (value % (ulong)(long)orrbkn.jcomog(223) < (ulong)(long)orrbkn.jcomog(55))
                {
                    value ^= (ulong)orrbkn.jcomog(224);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(225)).ToString(orrbkm.jcomod(49607)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49628)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49572), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep09.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Ninth link.
    /// </summary>
    internal static class CheckChainStep09
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(226);
            if (value < (ulong)(long)orrbkn.jcomog(227))
            {
                if (value % (ulong)(long)orrbkn.jcomog(228) < (ulong)(long)orrbkn.jcomog(55))
                {
                    value ^= (ulong)orrbkn.jcomog(229);
                }
                // A zero hash gives "0", the shortest hash text at one character, so the suffix
                // length alone decides whether such a value can pass.
                int hash = (value % (ulong)(long)orrbkn.jcomog(230)).ToString(orrbkm.jcomod(49547)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49536)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49769), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep10.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Tenth link.
    /// </summary>
    internal static class CheckChainStep10
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(231);
            if (value < (ulong)(long)orrbkn.jcomog(232))
            {
                if (value % (ulong)(long)orrbkn.jcomog(233) < (ulong)(long)orrbkn.jcomog(4))
                {
                    value ^= (ulong)orrbkn.jcomog(234);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(235)).ToString(orrbkm.jcomod(49788)).GetHashCode();
                // The threshold index is the same in every step, so all twenty-three length tests
                // compare against one decoded number.
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49738)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49747), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep11.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Eleventh link.
    /// </summary>
    internal static class CheckChainStep11
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            // The modulus is applied before the bound check, so any input, however large, is
            // reduced first; inputs above ulong's range cannot arrive because the parameter is
            // unsigned.
            value %= (ulong)(long)orrbkn.jcomog(236);
            if (value < (ulong)(long)orrbkn.jcomog(83))
            {
                if (value % (ulong)(long)orrbkn.jcomog(237) < (ulong)(long)orrbkn.jcomog(77))
                {
                    value ^= (ulong)orrbkn.jcomog(238);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(239)).ToString(orrbkm.jcomod(49702)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49727)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49671), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep12.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Twelfth link.
    /// </summary>
    internal static class CheckChainStep12
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(240);
            if (value < (ulong)(long)orrbkn.jcomog(241))
            {
                if (value % (ulong)(long)orrbkn.jcomog(242) < (ulong)(long)orrbkn.jcomog(34))
                {
                    value ^= (ulong)orrbkn.jcomog(243);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(244)).ToString(orrbkm.jcomod(49898)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49891)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    // The format string is decoded on each call rather than cached, so every
                    // returning step performs one more decode.
                    result = string.Format(orrbkm.jcomod(49867), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep13.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Thirteenth link.
    /// </summary>
    internal static class CheckChainStep13
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(245);
            if (value < (ulong)(long)orrbkn.jcomog(246))
            {
                if (value % (ulong)(long)orrbkn.jcomog(247) < (ulong)(long)orrbkn.jcomog(56))
                {
                    value ^= (ulong)orrbkn.jcomog(248);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(249)).ToString(orrbkm.jcomod(49886)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49879)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49842), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep14.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Fourteenth link.
    /// </summary>
    internal static class CheckChainStep14
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(250);
            if (value < (ulong)(long)orrbkn.jcomog(251))
            {
                if (value % (ulong)(long)orrbkn.jcomog(252) < (ulong)(long)orrbkn.jcomog(20))
                {
                    // The XOR constant is cast straight to ulong. A negative constant therefore
                    // sets the high bits, and the next step's modulus reduces the result.
                    value ^= (ulong)orrbkn.jcomog(253);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(254)).ToString(orrbkm.jcomod(50027)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50031)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49996), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep15.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Fifteenth link.
    /// </summary>
    internal static class CheckChainStep15
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(255);
            if (value < (ulong)(long)orrbkn.jcomog(256))
            {
                // This step's sub-test modulus uses the same index as step two's hash modulus, so
                // both read the same decoded entry.
                if (value % (ulong)(long)orrbkn.jcomog(107) < (ulong)(long)orrbkn.jcomog(20))
                {
                    value ^= (ulong)orrbkn.jcomog(257);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(258)).ToString(orrbkm.jcomod(49979)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49968)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49931), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep16.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Sixteenth link.
    /// </summary>
    internal static class CheckChainStep16
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(259);
            if (value < (ulong)(long)orrbkn.jcomog(260))
            {
                if (value % (ulong)(long)orrbkn.jcomog(261) < (ulong)(long)orrbkn.jcomog(20))
                {
                    value ^= (ulong)orrbkn.jcomog(262);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(263)).ToString(orrbkm.jcomod(50158)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50151)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(50174), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep17.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Seventeenth link.
    /// </summary>
    internal static class CheckChainStep17
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(264);
            if (value < (ulong)(long)orrbkn.jcomog(265))
            {
                if (value % (ulong)(long)orrbkn.jcomog(266) < (ulong)(long)orrbkn.jcomog(20))
                {
                    value ^= (ulong)orrbkn.jcomog(267);
                }
                // The hash modulus here is fetched with a low index, unlike the sequential indices
                // most steps use; the logic is otherwise the same.
                int hash = (value % (ulong)(long)orrbkn.jcomog(56)).ToString(orrbkm.jcomod(50127)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50130)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(50133), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep18.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Eighteenth link.
    /// </summary>
    internal static class CheckChainStep18
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(268);
            if (value < (ulong)(long)orrbkn.jcomog(269))
            {
                if (value % (ulong)(long)orrbkn.jcomog(270) < (ulong)(long)orrbkn.jcomog(4))
                {
                    value ^= (ulong)orrbkn.jcomog(271);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(272)).ToString(orrbkm.jcomod(50104)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50097)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(50073), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep19.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Nineteenth link.
    /// </summary>
    internal static class CheckChainStep19
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(273);
            if (value < (ulong)(long)orrbkn.jcomog(274))
            {
                if (value % (ulong)(long)orrbkn.jcomog(275) < (ulong)(long)orrbkn.jcomog(55))
                {
                    value ^= (ulong)orrbkn.jcomog(276);
                }
                // The format strings for this step come from a different range of jcomod indices
                // than the neighboring steps use, but they serve the same roles.
                int hash = (value % (ulong)(long)orrbkn.jcomog(53)).ToString(orrbkm.jcomod(56431)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(56420)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(56396), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep20.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Twentieth link.
    /// </summary>
    internal static class CheckChainStep20
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(277);
            if (value < (ulong)(long)orrbkn.jcomog(278))
            {
                if (value % (ulong)(long)orrbkn.jcomog(279) < (ulong)(long)orrbkn.jcomog(20))
                {
                    value ^= (ulong)orrbkn.jcomog(280);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(281)).ToString(orrbkm.jcomod(49437)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49425)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49632), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep21.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Twenty-first link.
    /// </summary>
    internal static class CheckChainStep21
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(282);
            if (value < (ulong)(long)orrbkn.jcomog(283))
            {
                // This sub-test compares against the entry at index 0, just as step three does.
                if (value % (ulong)(long)orrbkn.jcomog(284) < (ulong)(long)orrbkn.jcomog(0))
                {
                    value ^= (ulong)orrbkn.jcomog(285);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(68)).ToString(orrbkm.jcomod(49601)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49605)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49623), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep22.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Twenty-second link.
    /// </summary>
    internal static class CheckChainStep22
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(286);
            if (value < (ulong)(long)orrbkn.jcomog(287))
            {
                if (value % (ulong)(long)orrbkn.jcomog(288) < (ulong)(long)orrbkn.jcomog(80))
                {
                    value ^= (ulong)orrbkn.jcomog(289);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(290)).ToString(orrbkm.jcomod(49589)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49545)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49560), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            return CheckChainStep23.Evaluate(value, text, context, out result);
        }
    }

    /// <summary>
    /// Last link; if it does not return, control leaves this chain for orraui.mcsnsp.
    /// </summary>
    internal static class CheckChainStep23
    {
        internal static bool Evaluate(ulong value, string text, orrash context, out string result)
        {
            value %= (ulong)(long)orrbkn.jcomog(291);
            if (value < (ulong)(long)orrbkn.jcomog(292))
            {
                if (value % (ulong)(long)orrbkn.jcomog(293) < (ulong)(long)orrbkn.jcomog(55))
                {
                    // The XOR constant index is shared with step twenty-one, so both steps read
                    // the same decoded entry for their bit flip.
                    value ^= (ulong)orrbkn.jcomog(285);
                }
                int hash = (value % (ulong)(long)orrbkn.jcomog(294)).ToString(orrbkm.jcomod(49790)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49778)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49730), (object)value);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }

            // When no step has returned, the value as reduced and XORed by all twenty-three steps
            // goes to orraui.mcsnsp along with the untouched text and context. That call's return
            // value and result become the outcome of the whole chain.
            return orraui.mcsnsp(value, text, context, out result);
        }
    }
}
