/*
 * Passes a ulong through a fixed chain of twenty-three TryResolve steps, each in its own static
 * class, and the chain ends in lkfrne.bkaxik. Each step first reduces the value modulo a number
 * from lkfscc.gvpath. Only when the reduced value falls below a second such number does the step
 * possibly XOR it and then run a length test on a string built from a hash. If that test passes,
 * the step writes result and returns at once; otherwise the reduced (and possibly XORed) value
 * moves on to the next step. No step reads key or context; they are only carried so that the final
 * call receives them.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First link of the chain, and the only one a caller needs to enter through; every later step
    /// is reached solely by forwarding from the one before.
    /// </summary>
    internal static class ValueChainStep01
    {
        /// <summary>
        /// result is assigned here only on the early-return path; on every other path it is
        /// whatever the next step assigns. The out parameter therefore always ends up set by
        /// exactly one step or by the final call.
        /// </summary>
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            // The reduction only changes the local copy, because ulong is passed by value. If
            // gvpath returns zero here, the modulo throws DivideByZeroException. Example: 1000 % 7
            // leaves 6, and it is this 6 that every later step sees.
            value%=(ulong)lkfscc.gvpath(171);
            // Values at or above this bound skip the hash test entirely and go to the next step
            // with only the reduction applied.
            if(value<(ulong)lkfscc.gvpath(172))
            {
                // The XOR is chosen by a second, separate modulo test, which uses a different
                // divisor from the first reduction. The XOR can lift the value above the bound
                // just checked, and the next step receives that raised value.
                if(value%(ulong)lkfscc.gvpath(173)<(ulong)lkfscc.gvpath(56))
                {
                    value^=(ulong)lkfscc.gvpath(174);
                }
                // A further modulo is applied only for hashing; value itself is not changed on
                // this line. The digits are formatted with a format string from lkfscb.gvpate and
                // then hashed with string.GetHashCode. On .NET Core string hashes are randomized
                // per process, so this branch can go differently from one run to the next.
                int hash=(value%(ulong)lkfscc.gvpath(175)).ToString(lkfscb.gvpate(4033)).GetHashCode();
                // hash.ToString() is 1 to 11 characters long, because a minus sign counts:
                // int.MinValue gives 11. A second string is appended, and the combined length is
                // compared with gvpath(4). Example: a hash of -123 (4 characters) plus a
                // 2-character suffix counts as 6.
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(4060)).Count()<lkfscc.gvpath(4))
                {
                    // value is the only format argument, so the gvpate string decides how the
                    // number appears in result.
                    result=string.Format(lkfscb.gvpate(4075),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    // The returned flag does not depend on value, key or context; any early exit
                    // from this step yields the same bool.
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Control leaves with the value already reduced, and possibly XORed, by this step; the
            // input as first passed in never reaches later steps.
            return ValueChainStep02.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Same shape as the first step, with its own set of gvpath indices. It only sees values the
    /// first step did not resolve.
    /// </summary>
    internal static class ValueChainStep02
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            // This modulus acts on a value that is already below the first step's modulus. It can
            // only shrink the value further if it is the smaller of the two.
            value%=(ulong)lkfscc.gvpath(176);
            if(value<(ulong)lkfscc.gvpath(177))
            {
                if(value%(ulong)lkfscc.gvpath(178)<(ulong)lkfscc.gvpath(4))
                {
                    value^=(ulong)lkfscc.gvpath(179);
                }
                // gvpath(91) is the hash divisor here, and the same index is the XOR-test divisor
                // in step fifteen.
                int hash=(value%(ulong)lkfscc.gvpath(91)).ToString(lkfscb.gvpate(3593)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(3599)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(3635),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwarding keeps the out parameter unset in this frame; ValueChainStep03 or a later
            // step assigns it.
            return ValueChainStep03.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Third link. Its XOR test compares against gvpath(2), a threshold that step twenty-one also
    /// uses.
    /// </summary>
    internal static class ValueChainStep03
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            // A zero from gvpath here would throw before any later step runs, so the whole chain
            // fails at that point.
            value%=(ulong)lkfscc.gvpath(180);
            if(value<(ulong)lkfscc.gvpath(181))
            {
                if(value%(ulong)lkfscc.gvpath(182)<(ulong)lkfscc.gvpath(2))
                {
                    value^=(ulong)lkfscc.gvpath(183);
                }
                int hash=(value%(ulong)lkfscc.gvpath(184)).ToString(lkfscb.gvpate(3690)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(3693)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(3711),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Value, key and context go on in the same order as received; only value has been
            // altered.
            return ValueChainStep04.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Fourth link, again following the pattern of reduction, bound, optional XOR and length test.
    /// </summary>
    internal static class ValueChainStep04
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(185);
            if(value<(ulong)lkfscc.gvpath(186))
            {
                // This XOR test uses gvpath(74) as its threshold, the same index step twenty-two
                // uses.
                if(value%(ulong)lkfscc.gvpath(187)<(ulong)lkfscc.gvpath(74))
                {
                    value^=(ulong)lkfscc.gvpath(188);
                }
                int hash=(value%(ulong)lkfscc.gvpath(189)).ToString(lkfscb.gvpate(3764)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(3774)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(3785),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Reached when the bound failed or when the length test rejected the hash string.
            return ValueChainStep05.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Fifth link. Its XOR test divisor, gvpath(22), is not one of the freshly numbered indices the
    /// surrounding steps use.
    /// </summary>
    internal static class ValueChainStep05
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(190);
            if(value<(ulong)lkfscc.gvpath(191))
            {
                if(value%(ulong)lkfscc.gvpath(22)<(ulong)lkfscc.gvpath(34))
                {
                    value^=(ulong)lkfscc.gvpath(192);
                }
                // Only the remainder is formatted and hashed, so values sharing a remainder give
                // the same hash within one process.
                int hash=(value%(ulong)lkfscc.gvpath(193)).ToString(lkfscb.gvpate(281)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(303)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(394),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the sixth step.
            return ValueChainStep06.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Sixth link, whose XOR test divisor is gvpath(42).
    /// </summary>
    internal static class ValueChainStep06
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(194);
            if(value<(ulong)lkfscc.gvpath(195))
            {
                if(value%(ulong)lkfscc.gvpath(42)<(ulong)lkfscc.gvpath(4))
                {
                    value^=(ulong)lkfscc.gvpath(196);
                }
                // The string hashed here depends on the format from gvpate(452) as well as on the
                // number.
                int hash=(value%(ulong)lkfscc.gvpath(197)).ToString(lkfscb.gvpate(452)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(497)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(505),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the seventh step.
            return ValueChainStep07.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Seventh link, with its own XOR test divisor, gvpath(200), compared against gvpath(4).
    /// </summary>
    internal static class ValueChainStep07
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(198);
            if(value<(ulong)lkfscc.gvpath(199))
            {
                if(value%(ulong)lkfscc.gvpath(200)<(ulong)lkfscc.gvpath(4))
                {
                    value^=(ulong)lkfscc.gvpath(201);
                }
                // Here the hash input uses the format at gvpate(17).
                int hash=(value%(ulong)lkfscc.gvpath(202)).ToString(lkfscb.gvpate(17)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(25)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(63),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the eighth step.
            return ValueChainStep08.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Eighth link, comparing its XOR remainder against gvpath(55), as steps nine, nineteen and
    /// twenty-three do.
    /// </summary>
    internal static class ValueChainStep08
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            // If this modulus is larger than the value already is, the value passes through
            // unchanged.
            value%=(ulong)lkfscc.gvpath(203);
            if(value<(ulong)lkfscc.gvpath(204))
            {
                if(value%(ulong)lkfscc.gvpath(205)<(ulong)lkfscc.gvpath(55))
                {
                    value^=(ulong)lkfscc.gvpath(206);
                }
                int hash=(value%(ulong)lkfscc.gvpath(207)).ToString(lkfscb.gvpate(92)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(156)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(207),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the ninth step.
            return ValueChainStep09.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Ninth link; it differs from the eighth only in the indices it reads.
    /// </summary>
    internal static class ValueChainStep09
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(208);
            if(value<(ulong)lkfscc.gvpath(209))
            {
                if(value%(ulong)lkfscc.gvpath(210)<(ulong)lkfscc.gvpath(55))
                {
                    value^=(ulong)lkfscc.gvpath(211);
                }
                // Each step formats with its own gvpate entry, so the strings hashed differ even
                // for equal remainders.
                int hash=(value%(ulong)lkfscc.gvpath(212)).ToString(lkfscb.gvpate(220)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(224)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(236),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the tenth step.
            return ValueChainStep10.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Tenth link, whose XOR test threshold is gvpath(3), shared with step eighteen.
    /// </summary>
    internal static class ValueChainStep10
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(213);
            if(value<(ulong)lkfscc.gvpath(214))
            {
                if(value%(ulong)lkfscc.gvpath(215)<(ulong)lkfscc.gvpath(3))
                {
                    value^=(ulong)lkfscc.gvpath(216);
                }
                // gvpath(217) sets the hash remainder.
                int hash=(value%(ulong)lkfscc.gvpath(217)).ToString(lkfscb.gvpate(771)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(809)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(823),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the eleventh step.
            return ValueChainStep11.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Eleventh link. Its bound check reuses gvpath(77) instead of an index next to its modulus.
    /// </summary>
    internal static class ValueChainStep11
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(218);
            // The bound is read from gvpath(77), which breaks the sequential indexing used
            // elsewhere.
            if(value<(ulong)lkfscc.gvpath(77))
            {
                if(value%(ulong)lkfscc.gvpath(219)<(ulong)lkfscc.gvpath(71))
                {
                    value^=(ulong)lkfscc.gvpath(220);
                }
                int hash=(value%(ulong)lkfscc.gvpath(221)).ToString(lkfscb.gvpate(876)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(922)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(935),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the twelfth step.
            return ValueChainStep12.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Twelfth link, with its XOR threshold at gvpath(34), as in step five.
    /// </summary>
    internal static class ValueChainStep12
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(222);
            if(value<(ulong)lkfscc.gvpath(223))
            {
                if(value%(ulong)lkfscc.gvpath(224)<(ulong)lkfscc.gvpath(34))
                {
                    value^=(ulong)lkfscc.gvpath(225);
                }
                // The remainder taken from gvpath(226) feeds the hash.
                int hash=(value%(ulong)lkfscc.gvpath(226)).ToString(lkfscb.gvpate(948)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(994)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(997),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the thirteenth step.
            return ValueChainStep13.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Thirteenth link, with its XOR threshold at gvpath(56), as in the first step.
    /// </summary>
    internal static class ValueChainStep13
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(227);
            if(value<(ulong)lkfscc.gvpath(228))
            {
                if(value%(ulong)lkfscc.gvpath(229)<(ulong)lkfscc.gvpath(56))
                {
                    value^=(ulong)lkfscc.gvpath(230);
                }
                // The format comes from gvpate(546).
                int hash=(value%(ulong)lkfscc.gvpath(231)).ToString(lkfscb.gvpate(546)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(584)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(620),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the fourteenth step.
            return ValueChainStep14.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Fourteenth link. Its XOR threshold, gvpath(20), repeats in steps fifteen, sixteen, seventeen
    /// and twenty.
    /// </summary>
    internal static class ValueChainStep14
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(232);
            if(value<(ulong)lkfscc.gvpath(233))
            {
                if(value%(ulong)lkfscc.gvpath(234)<(ulong)lkfscc.gvpath(20))
                {
                    value^=(ulong)lkfscc.gvpath(235);
                }
                int hash=(value%(ulong)lkfscc.gvpath(236)).ToString(lkfscb.gvpate(686)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(754)).Count()<lkfscc.gvpath(4))
                {
                    // The output format here, gvpate(1285), sits far from this step's other gvpate
                    // indices.
                    result=string.Format(lkfscb.gvpate(1285),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the fifteenth step.
            return ValueChainStep15.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Fifteenth link, using gvpath(91) as its XOR test divisor.
    /// </summary>
    internal static class ValueChainStep15
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(237);
            if(value<(ulong)lkfscc.gvpath(238))
            {
                if(value%(ulong)lkfscc.gvpath(91)<(ulong)lkfscc.gvpath(20))
                {
                    value^=(ulong)lkfscc.gvpath(239);
                }
                // The remainder is taken with gvpath(240) before formatting.
                int hash=(value%(ulong)lkfscc.gvpath(240)).ToString(lkfscb.gvpate(1427)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1443)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1491),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the sixteenth step.
            return ValueChainStep16.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Sixteenth link; it follows the same steps as the others.
    /// </summary>
    internal static class ValueChainStep16
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(241);
            if(value<(ulong)lkfscc.gvpath(242))
            {
                if(value%(ulong)lkfscc.gvpath(243)<(ulong)lkfscc.gvpath(20))
                {
                    value^=(ulong)lkfscc.gvpath(244);
                }
                // The hash remainder uses gvpath(245).
                int hash=(value%(ulong)lkfscc.gvpath(245)).ToString(lkfscb.gvpate(1511)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1515)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1529),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the seventeenth step.
            return ValueChainStep17.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Seventeenth link. Its hash divisor is gvpath(56), the same index several steps use as an XOR
    /// threshold.
    /// </summary>
    internal static class ValueChainStep17
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(246);
            if(value<(ulong)lkfscc.gvpath(247))
            {
                if(value%(ulong)lkfscc.gvpath(248)<(ulong)lkfscc.gvpath(20))
                {
                    value^=(ulong)lkfscc.gvpath(249);
                }
                // The divisor here is gvpath(56) rather than a fresh index.
                int hash=(value%(ulong)lkfscc.gvpath(56)).ToString(lkfscb.gvpate(1063)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1106)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1112),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the eighteenth step.
            return ValueChainStep18.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Eighteenth link, whose XOR threshold is gvpath(3).
    /// </summary>
    internal static class ValueChainStep18
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(250);
            if(value<(ulong)lkfscc.gvpath(251))
            {
                if(value%(ulong)lkfscc.gvpath(252)<(ulong)lkfscc.gvpath(3))
                {
                    value^=(ulong)lkfscc.gvpath(253);
                }
                // The remainder is taken with gvpath(254) and formatted with gvpate(1133).
                int hash=(value%(ulong)lkfscc.gvpath(254)).ToString(lkfscb.gvpate(1133)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1140)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1151),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the nineteenth step.
            return ValueChainStep19.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Nineteenth link, whose hash divisor is gvpath(53).
    /// </summary>
    internal static class ValueChainStep19
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(255);
            if(value<(ulong)lkfscc.gvpath(256))
            {
                if(value%(ulong)lkfscc.gvpath(257)<(ulong)lkfscc.gvpath(55))
                {
                    value^=(ulong)lkfscc.gvpath(258);
                }
                // Hashing here reduces by gvpath(53), an index outside this step's own run.
                int hash=(value%(ulong)lkfscc.gvpath(53)).ToString(lkfscb.gvpate(1165)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1183)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1190),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the twentieth step.
            return ValueChainStep20.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Twentieth link. Its length-test suffix index, 1204, is lower than its format index, 1206.
    /// </summary>
    internal static class ValueChainStep20
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(259);
            if(value<(ulong)lkfscc.gvpath(260))
            {
                if(value%(ulong)lkfscc.gvpath(261)<(ulong)lkfscc.gvpath(20))
                {
                    value^=(ulong)lkfscc.gvpath(262);
                }
                // The format is taken from gvpate(1206).
                int hash=(value%(ulong)lkfscc.gvpath(263)).ToString(lkfscb.gvpate(1206)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1204)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1212),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the twenty-first step.
            return ValueChainStep21.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Twenty-first link, whose hash divisor is gvpath(66).
    /// </summary>
    internal static class ValueChainStep21
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(264);
            if(value<(ulong)lkfscc.gvpath(265))
            {
                if(value%(ulong)lkfscc.gvpath(266)<(ulong)lkfscc.gvpath(2))
                {
                    // gvpath(267) is the XOR mask here, and the last step uses the same mask.
                    value^=(ulong)lkfscc.gvpath(267);
                }
                int hash=(value%(ulong)lkfscc.gvpath(66)).ToString(lkfscb.gvpate(1228)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1234)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1237),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the twenty-second step.
            return ValueChainStep22.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Twenty-second link, with its XOR threshold at gvpath(74).
    /// </summary>
    internal static class ValueChainStep22
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(268);
            if(value<(ulong)lkfscc.gvpath(269))
            {
                if(value%(ulong)lkfscc.gvpath(270)<(ulong)lkfscc.gvpath(74))
                {
                    value^=(ulong)lkfscc.gvpath(271);
                }
                // The remainder is taken with gvpath(272).
                int hash=(value%(ulong)lkfscc.gvpath(272)).ToString(lkfscb.gvpate(1258)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1256)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1267),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // Forwards to the final step.
            return ValueChainStep23.TryResolve(value,key,context,out result);
        }
    }
    /// <summary>
    /// Last link. It hands anything still unresolved to lkfrne.bkaxik instead of to another step.
    /// </summary>
    internal static class ValueChainStep23
    {
        internal static bool TryResolve(ulong value,string key,lkfrld context,out string result)
        {
            value%=(ulong)lkfscc.gvpath(273);
            if(value<(ulong)lkfscc.gvpath(274))
            {
                if(value%(ulong)lkfscc.gvpath(275)<(ulong)lkfscc.gvpath(55))
                {
                    // The same mask as step twenty-one, gvpath(267), is applied here.
                    value^=(ulong)lkfscc.gvpath(267);
                }
                int hash=(value%(ulong)lkfscc.gvpath(276)).ToString(lkfscb.gvpate(1792)).GetHashCode();
                if(Enumerable.ToArray<char>(hash.ToString()+lkfscb.gvpate(1802)).Count()<lkfscc.gvpath(4))
                {
                    result=string.Format(lkfscb.gvpate(1810),value);
                    result.Substring(lkfscc.gvpath(1),(int)result.Length-lkfscc.gvpath(0));
                    return lkfscc.gvpath(1)!=0;
                }
            }
            // When no step returned early, the final call decides both the bool and result for the
            // whole chain, and it receives the value after all twenty-three reductions.
            return lkfrne.bkaxik(value,key,context,out result);
        }
    }
}
