/*
 * A chain of seven static methods, each taking a ulong value, a string key and an lkfrld context,
 * and returning a bool with a string in an out parameter. Each link reduces the value by a modulus
 * from lkfscc.gvpath. Only when the reduced value falls below a threshold does the link optionally
 * XOR it, hash a formatted remainder and test the length of that hash text; passing every check
 * yields a formatted result. A link that does not finish hands the reduced value to the next link,
 * with key and context unchanged, ending at lkfrmh.pfwwgo.
 */
using System;
using System.Linq;
using Iron.BarCode.Adapters;
using Iron.BarCode;
namespace Iron.BarCode.Extensions
{
    internal static class lkfrlz
    {
        /// <summary>
        /// Entry link of the chain. Key and context are never read here, only forwarded, so any use
        /// of them happens in later links.
        /// </summary>
        internal static bool rpqxij(ulong value, string key, lkfrld context, out string result)
        {
            // Reassigning the parameter means the next link receives this reduced value rather
            // than the caller's original, so the reductions of successive links compound.
            value = value % (ulong)lkfscc.gvpath(135);
            // Values at or above this threshold skip the whole block and go straight to the
            // hand-off with no XOR applied.
            if (value < (ulong)lkfscc.gvpath(136))
            {
                // The XOR fires only when the remainder against a second modulus is under a lower
                // bound. It alters the value used both for hashing and for the forwarded call.
                if (value % (ulong)lkfscc.gvpath(137) < (ulong)lkfscc.gvpath(3))
                {
                    value = value ^ (ulong)lkfscc.gvpath(138);
                }
                // The remainder is formatted with a looked-up format string before hashing, so the
                // hash depends on both that format and the modulus.
                int hash = (value % (ulong)lkfscc.gvpath(85)).ToString(lkfscb.gvpate(1828)).GetHashCode();
                // Counting the chars equals the string's Length. The branch succeeds only when the
                // hash digits plus the suffix stay under the limit, and a negative hash adds a
                // minus sign that counts toward it.
                if ((hash.ToString() + lkfscb.gvpate(1837)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    // result is assigned on this path and no other in this method. Every other
                    // path leaves it to the next link to assign, as the out contract requires.
                    result = string.Format(lkfscb.gvpate(1861), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    // The success flag is the outcome of comparing this lookup with zero, not a
                    // literal true.
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // This line is also reached when the length test fails after an XOR, so the XORed
            // value is what moves on.
            return lkfrma.vmaklj(value, key, context, out result);
        }
    }
    internal static class lkfrma
    {
        /// <summary>
        /// Same shape as rpqxij with its own modulus, threshold, XOR key and format strings. Its
        /// input has already been reduced, and possibly XORed, by rpqxij.
        /// </summary>
        internal static bool vmaklj(ulong value, string key, lkfrld context, out string result)
        {
            value = value % (ulong)lkfscc.gvpath(139);
            if (value < (ulong)lkfscc.gvpath(140))
            {
                if (value % (ulong)lkfscc.gvpath(141) < (ulong)lkfscc.gvpath(71))
                {
                    value = value ^ (ulong)lkfscc.gvpath(142);
                }
                int hash = (value % (ulong)lkfscc.gvpath(143)).ToString(lkfscb.gvpate(1880)).GetHashCode();
                if ((hash.ToString() + lkfscb.gvpate(1889)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    result = string.Format(lkfscb.gvpate(1913), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            return lkfrmb.icjyan(value, key, context, out result);
        }
    }
    internal static class lkfrmb
    {
        /// <summary>
        /// Third link; its input carries the reductions of both earlier links.
        /// </summary>
        internal static bool icjyan(ulong value, string key, lkfrld context, out string result)
        {
            value = value % (ulong)lkfscc.gvpath(144);
            if (value < (ulong)lkfscc.gvpath(145))
            {
                // The divisor here comes from gvpath(7), a different table entry than the
                // neighbouring links use, so this link's XOR condition tests a different
                // remainder.
                if (value % (ulong)lkfscc.gvpath(7) < (ulong)lkfscc.gvpath(10))
                {
                    value = value ^ (ulong)lkfscc.gvpath(146);
                }
                int hash = (value % (ulong)lkfscc.gvpath(97)).ToString(lkfscb.gvpate(3124)).GetHashCode();
                if ((hash.ToString() + lkfscb.gvpate(3160)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    result = string.Format(lkfscb.gvpate(3191), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            return lkfrmc.ygsjji(value, key, context, out result);
        }
    }
    internal static class lkfrmc
    {
        /// <summary>
        /// Fourth link, with the same pattern and its own table entries.
        /// </summary>
        internal static bool ygsjji(ulong value, string key, lkfrld context, out string result)
        {
            value = value % (ulong)lkfscc.gvpath(147);
            if (value < (ulong)lkfscc.gvpath(148))
            {
                // This lower bound uses gvpath(71), the same entry lkfrma uses for its XOR
                // condition.
                if (value % (ulong)lkfscc.gvpath(149) < (ulong)lkfscc.gvpath(71))
                {
                    value = value ^ (ulong)lkfscc.gvpath(150);
                }
                int hash = (value % (ulong)lkfscc.gvpath(151)).ToString(lkfscb.gvpate(3204)).GetHashCode();
                if ((hash.ToString() + lkfscb.gvpate(3234)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    result = string.Format(lkfscb.gvpate(3237), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            return lkfrmd.wwenxq(value, key, context, out result);
        }
    }
    internal static class lkfrmd
    {
        /// <summary>
        /// Fifth link, with the same pattern.
        /// </summary>
        internal static bool wwenxq(ulong value, string key, lkfrld context, out string result)
        {
            value = value % (ulong)lkfscc.gvpath(152);
            if (value < (ulong)lkfscc.gvpath(153))
            {
                if (value % (ulong)lkfscc.gvpath(154) < (ulong)lkfscc.gvpath(20))
                {
                    value = value ^ (ulong)lkfscc.gvpath(155);
                }
                int hash = (value % (ulong)lkfscc.gvpath(156)).ToString(lkfscb.gvpate(3258)).GetHashCode();
                if ((hash.ToString() + lkfscb.gvpate(3276)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    result = string.Format(lkfscb.gvpate(3311), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            return lkfrme.qldxkv(value, key, context, out result);
        }
    }
    internal static class lkfrme
    {
        /// <summary>
        /// Sixth link. Its XOR bound, gvpath(10), matches the one lkfrmb uses.
        /// </summary>
        internal static bool qldxkv(ulong value, string key, lkfrld context, out string result)
        {
            value = value % (ulong)lkfscc.gvpath(157);
            if (value < (ulong)lkfscc.gvpath(158))
            {
                if (value % (ulong)lkfscc.gvpath(159) < (ulong)lkfscc.gvpath(10))
                {
                    value = value ^ (ulong)lkfscc.gvpath(160);
                }
                int hash = (value % (ulong)lkfscc.gvpath(161)).ToString(lkfscb.gvpate(3859)).GetHashCode();
                if ((hash.ToString() + lkfscb.gvpate(3886)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    result = string.Format(lkfscb.gvpate(3889), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            return lkfrmf.nonabc(value, key, context, out result);
        }
    }
    internal static class lkfrmf
    {
        internal static bool nonabc(ulong value, string key, lkfrld context, out string result)
        {
            value = value % (ulong)lkfscc.gvpath(162);
            // The threshold lookup gvpath(145) is the same entry lkfrmb uses, so these two links
            // share an upper bound on the reduced value.
            if (value < (ulong)lkfscc.gvpath(145))
            {
                if (value % (ulong)lkfscc.gvpath(163) < (ulong)lkfscc.gvpath(74))
                {
                    value = value ^ (ulong)lkfscc.gvpath(164);
                }
                int hash = (value % (ulong)lkfscc.gvpath(165)).ToString(lkfscb.gvpate(3909)).GetHashCode();
                if ((hash.ToString() + lkfscb.gvpate(3925)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    result = string.Format(lkfscb.gvpate(3962), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            return lkfrmg.jimelp(value, key, context, out result);
        }
    }
    internal static class lkfrmg
    {
        /// <summary>
        /// Seventh link and the last in this chain before the value leaves for lkfrmh.
        /// </summary>
        internal static bool jimelp(ulong value, string key, lkfrld context, out string result)
        {
            value = value % (ulong)lkfscc.gvpath(166);
            if (value < (ulong)lkfscc.gvpath(167))
            {
                if (value % (ulong)lkfscc.gvpath(168) < (ulong)lkfscc.gvpath(56))
                {
                    value = value ^ (ulong)lkfscc.gvpath(169);
                }
                int hash = (value % (ulong)lkfscc.gvpath(170)).ToString(lkfscb.gvpate(3983)).GetHashCode();
                if ((hash.ToString() + lkfscb.gvpate(3985)).ToArray().Count() < lkfscc.gvpath(4))
                {
                    result = string.Format(lkfscb.gvpate(3996), value);
                    result.Substring(lkfscc.gvpath(1), result.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Whatever pfwwgo returns and writes to result becomes the answer for every earlier
            // link that fell through to it.
            return lkfrmh.pfwwgo(value, key, context, out result);
        }
    }
}
