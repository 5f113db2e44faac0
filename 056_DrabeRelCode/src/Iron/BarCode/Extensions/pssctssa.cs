/*
 * Runs a seed through a chain of nineteen static steps, each in its own class, and ends in
 * pssbtu.jvbeic, which hands the license key and product to pssbyg.jgtxmj. Every step reduces the
 * seed by a modulus and may XOR it with a constant. It then tests the character count of a
 * formatted remainder plus a suffix. When that count is below a threshold, the step returns early
 * with psscfa.kwbmit(1) != 0; otherwise it forwards the possibly XORed seed to the next step. The
 * key and product pass through unchanged until the last class, and the only shared state is the
 * static flag pssbtu.matched.
 */
using System;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbtb
    {
        /// <summary>
        /// Entry of the chain: the caller's seed arrives unreduced, and the result is either the
        /// first early return that fires or, when none fires, whatever pssbyg.jgtxmj returns.
        /// </summary>
        internal static bool fumxhk(ulong seed, string licenseKey, pssbop product)
        {
            // After this line seed is below psscfa.kwbmit(552); the reductions compound, because
            // each later step applies its own modulus to what this one forwards.
            seed %= ((ulong) psscfa.kwbmit(552));
            // The comparison is done in decimal, which holds any ulong value exactly, so the seed
            // is compared without truncation or wrapping.
            if ((decimal) seed < psscfa.kwbmit(80)) {
                if (seed % ((ulong) psscfa.kwbmit(40)) < ((ulong) psscfa.kwbmit(468))) {
                    // The XOR changes the value forwarded to pssbtc.qkvdcw, not only the local
                    // test, so it can push the seed above the next modulus; the next step reduces
                    // it again.
                    seed ^= ((ulong) psscfa.kwbmit(553));
                }
                // digits uses a second modulus, so it depends on seed but never alters it; its
                // length depends on the remainder and on the format string from psscez.kwbmiq.
                string digits = (seed % ((ulong) psscfa.kwbmit(554))).ToString(psscez.kwbmiq(14087));
                // Counting the char array gives the string length: a 3-character digits plus a
                // k-character suffix counts as 3 + k, and that sum is compared against
                // psscfa.kwbmit(4).
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(14132))) < psscfa.kwbmit(4)) {
                    // Early exit: the rest of the chain, including the final hand-off of the key,
                    // is skipped.
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // Otherwise the reduced and possibly XORed seed moves on, with the key and product
            // untouched.
            return pssbtc.qkvdcw(seed, licenseKey, product);
        }
    }
    internal static class pssbtc
    {
        internal static bool qkvdcw(ulong seed, string licenseKey, pssbop product)
        {
            // The incoming seed is already bounded by the previous step, and a modulus larger than
            // that seed leaves it unchanged; only a smaller psscfa.kwbmit(555) narrows it further.
            seed %= ((ulong) psscfa.kwbmit(555));
            if ((decimal) seed < psscfa.kwbmit(99)) {
                // The inner test uses a divisor different from the outer modulus, so the XOR
                // applies only to some residues of the reduced seed.
                if (seed % ((ulong) psscfa.kwbmit(14)) < ((ulong) psscfa.kwbmit(556))) {
                    seed ^= ((ulong) psscfa.kwbmit(557));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(558))).ToString(psscez.kwbmiq(14112));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13534))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtd.rpxxms(seed, licenseKey, product);
        }
    }
    internal static class pssbtd
    {
        internal static bool rpxxms(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(559));
            // When the reduced seed is not below psscfa.kwbmit(544), the whole block, including
            // the XOR, is skipped, and the seed passes on exactly as reduced.
            if ((decimal) seed < psscfa.kwbmit(544)) {
                if (seed % ((ulong) psscfa.kwbmit(560)) < ((ulong) psscfa.kwbmit(62))) {
                    seed ^= ((ulong) psscfa.kwbmit(561));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(562))).ToString(psscez.kwbmiq(13515));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13505))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbte.vehjgb(seed, licenseKey, product);
        }
    }
    internal static class pssbte
    {
        internal static bool vehjgb(ulong seed, string licenseKey, pssbop product)
        {
            // This step's constants come from psscfa.kwbmit indexes 563 to 567, with 121 as the
            // inner divisor; changing one of them changes this step's decision and every seed
            // forwarded from here.
            seed %= ((ulong) psscfa.kwbmit(563));
            if ((decimal) seed < psscfa.kwbmit(564)) {
                if (seed % ((ulong) psscfa.kwbmit(121)) < ((ulong) psscfa.kwbmit(565))) {
                    seed ^= ((ulong) psscfa.kwbmit(566));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(567))).ToString(psscez.kwbmiq(13469));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13467))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtf.xsuptv(seed, licenseKey, product);
        }
    }
    internal static class pssbtf
    {
        internal static bool xsuptv(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(568));
            // The seed was just reduced by psscfa.kwbmit(568), so a threshold at or above that
            // modulus would make this branch run for every seed.
            if ((decimal) seed < psscfa.kwbmit(39)) {
                if (seed % ((ulong) psscfa.kwbmit(569)) < ((ulong) psscfa.kwbmit(570))) {
                    seed ^= ((ulong) psscfa.kwbmit(571));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(572))).ToString(psscez.kwbmiq(13446));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13501))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtg.bufpbo(seed, licenseKey, product);
        }
    }
    internal static class pssbtg
    {
        internal static bool bufpbo(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(573));
            // Index 99 is also the threshold in pssbtc, so both steps gate on the same value while
            // using different moduli.
            if ((decimal) seed < psscfa.kwbmit(99)) {
                if (seed % ((ulong) psscfa.kwbmit(574)) < ((ulong) psscfa.kwbmit(54))) {
                    seed ^= ((ulong) psscfa.kwbmit(575));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(576))).ToString(psscez.kwbmiq(13402));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13382))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbth.fusooh(seed, licenseKey, product);
        }
    }
    internal static class pssbth
    {
        internal static bool fusooh(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(577));
            if ((decimal) seed < psscfa.kwbmit(52)) {
                if (seed % ((ulong) psscfa.kwbmit(578)) < ((ulong) psscfa.kwbmit(579))) {
                    seed ^= ((ulong) psscfa.kwbmit(580));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(581))).ToString(psscez.kwbmiq(13425));
                // Only the length of digits plus the suffix decides the early return; the
                // characters themselves are never examined.
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13413))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbti.qqdfhx(seed, licenseKey, product);
        }
    }
    internal static class pssbti
    {
        internal static bool qqdfhx(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(582));
            if ((decimal) seed < psscfa.kwbmit(68)) {
                // Index 80 is the XOR cutoff here but the outer threshold in pssbtb, so the same
                // value plays different roles at different steps.
                if (seed % ((ulong) psscfa.kwbmit(583)) < ((ulong) psscfa.kwbmit(80))) {
                    seed ^= ((ulong) psscfa.kwbmit(584));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(585))).ToString(psscez.kwbmiq(11582));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(11580))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtj.xjerpx(seed, licenseKey, product);
        }
    }
    internal static class pssbtj
    {
        internal static bool xjerpx(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(586));
            if ((decimal) seed < psscfa.kwbmit(103)) {
                if (seed % ((ulong) psscfa.kwbmit(587)) < ((ulong) psscfa.kwbmit(95))) {
                    seed ^= ((ulong) psscfa.kwbmit(588));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(589))).ToString(psscez.kwbmiq(11554));
                // The format and suffix strings are fetched through psscez.kwbmiq on every pass
                // through this step.
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13022))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtk.bkusar(seed, licenseKey, product);
        }
    }
    internal static class pssbtk
    {
        internal static bool bkusar(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(590));
            if ((decimal) seed < psscfa.kwbmit(34)) {
                // psscfa.kwbmit(592) is the XOR cutoff here and also the inner divisor in
                // pssbtx.chltwf of the sibling chain.
                if (seed % ((ulong) psscfa.kwbmit(591)) < ((ulong) psscfa.kwbmit(592))) {
                    seed ^= ((ulong) psscfa.kwbmit(593));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(594))).ToString(psscez.kwbmiq(12996));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12992))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtl.gyjbck(seed, licenseKey, product);
        }
    }
    internal static class pssbtl
    {
        internal static bool gyjbck(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(595));
            if ((decimal) seed < psscfa.kwbmit(23)) {
                // Index 32 divides here and is the outer threshold in pssbtr, a later step of this
                // chain.
                if (seed % ((ulong) psscfa.kwbmit(32)) < ((ulong) psscfa.kwbmit(596))) {
                    seed ^= ((ulong) psscfa.kwbmit(597));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(598))).ToString(psscez.kwbmiq(13037));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(13035))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtm.ljlukb(seed, licenseKey, product);
        }
    }
    internal static class pssbtm
    {
        internal static bool ljlukb(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(599));
            if ((decimal) seed < psscfa.kwbmit(600)) {
                // psscfa.kwbmit(601) divides here and becomes the XOR cutoff in pssbts.
                if (seed % ((ulong) psscfa.kwbmit(601)) < ((ulong) psscfa.kwbmit(60))) {
                    seed ^= ((ulong) psscfa.kwbmit(602));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(603))).ToString(psscez.kwbmiq(12952));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12950))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtn.awwbwk(seed, licenseKey, product);
        }
    }
    internal static class pssbtn
    {
        internal static bool awwbwk(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(604));
            if ((decimal) seed < psscfa.kwbmit(45)) {
                if (seed % ((ulong) psscfa.kwbmit(605)) < ((ulong) psscfa.kwbmit(606))) {
                    seed ^= ((ulong) psscfa.kwbmit(607));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(608))).ToString(psscez.kwbmiq(12931));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12929))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbto.ursmpj(seed, licenseKey, product);
        }
    }
    internal static class pssbto
    {
        internal static bool ursmpj(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(609));
            // pssbto and pssbtp gate on the same threshold index, 66, but reduce by different
            // moduli, 609 and 613.
            if ((decimal) seed < psscfa.kwbmit(66)) {
                if (seed % ((ulong) psscfa.kwbmit(610)) < ((ulong) psscfa.kwbmit(540))) {
                    seed ^= ((ulong) psscfa.kwbmit(611));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(612))).ToString(psscez.kwbmiq(12974));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12972))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtp.srmqoj(seed, licenseKey, product);
        }
    }
    internal static class pssbtp
    {
        internal static bool srmqoj(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(613));
            if ((decimal) seed < psscfa.kwbmit(66)) {
                if (seed % ((ulong) psscfa.kwbmit(614)) < ((ulong) psscfa.kwbmit(509))) {
                    seed ^= ((ulong) psscfa.kwbmit(615));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(616))).ToString(psscez.kwbmiq(12889));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12887))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtq.xfcdrv(seed, licenseKey, product);
        }
    }
    internal static class pssbtq
    {
        internal static bool xfcdrv(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(617));
            // The threshold index 17 is separate from the modulus index 617; the block runs only
            // for reduced seeds below that value.
            if ((decimal) seed < psscfa.kwbmit(17)) {
                if (seed % ((ulong) psscfa.kwbmit(618)) < ((ulong) psscfa.kwbmit(70))) {
                    seed ^= ((ulong) psscfa.kwbmit(619));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(620))).ToString(psscez.kwbmiq(12868));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12866))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtr.otidno(seed, licenseKey, product);
        }
    }
    internal static class pssbtr
    {
        internal static bool otidno(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(621));
            if ((decimal) seed < psscfa.kwbmit(32)) {
                if (seed % ((ulong) psscfa.kwbmit(622)) < ((ulong) psscfa.kwbmit(623))) {
                    seed ^= ((ulong) psscfa.kwbmit(624));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(625))).ToString(psscez.kwbmiq(12911));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12909))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbts.dvyptq(seed, licenseKey, product);
        }
    }
    internal static class pssbts
    {
        internal static bool dvyptq(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(626));
            // The threshold index 34 repeats the one in pssbtk, applied here to a seed reduced by
            // psscfa.kwbmit(626).
            if ((decimal) seed < psscfa.kwbmit(34)) {
                if (seed % ((ulong) psscfa.kwbmit(627)) < ((ulong) psscfa.kwbmit(601))) {
                    seed ^= ((ulong) psscfa.kwbmit(628));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(629))).ToString(psscez.kwbmiq(12826));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12824))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return pssbtt.arslkb(seed, licenseKey, product);
        }
    }
    internal static class pssbtt
    {
        internal static bool arslkb(ulong seed, string licenseKey, pssbop product)
        {
            seed %= ((ulong) psscfa.kwbmit(630));
            if ((decimal) seed < psscfa.kwbmit(12)) {
                if (seed % ((ulong) psscfa.kwbmit(631)) < ((ulong) psscfa.kwbmit(632))) {
                    seed ^= ((ulong) psscfa.kwbmit(633));
                }
                string digits = (seed % ((ulong) psscfa.kwbmit(634))).ToString(psscez.kwbmiq(12805));
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(digits + psscez.kwbmiq(12803))) < psscfa.kwbmit(4)) {
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // This is the last step with the modulus pattern; pssbtu.jvbeic applies no modulus to
            // what it receives.
            return pssbtu.jvbeic(seed, licenseKey, product);
        }
    }
    internal static class pssbtu
    {
        /// <summary>
        /// Static, so it is shared by every call in the process; no code here sets it back to
        /// false, so once it is true it stays true.
        /// </summary>
        internal static bool matched;
        internal static bool jvbeic(ulong seed, string licenseKey, pssbop product)
        {
            // Adding the current millisecond (0 to 999) makes the seed vary with wall-clock time;
            // for example, a forwarded seed of 1000 at millisecond 250 becomes 1250.
            seed += ((ulong) System.DateTime.Now.Millisecond);
            // combined is the decimal seed text followed by a formatted string that embeds the
            // license key and the seed's hash code.
            string combined = seed.ToString() + System.String.Format(psscez.kwbmiq(12848), licenseKey, seed.GetHashCode());
            // The comparison runs only while matched is false, so a single equal result fixes the
            // flag for the rest of the process.
            if (!matched) {
                matched = combined == seed.ToString(psscez.kwbmiq(13278));
            }
            // When matched is set, the result comes from psscfa.kwbmit(0) and pssbyg.jgtxmj is not
            // called.
            if (matched) {
                string formatted = System.String.Format(psscez.kwbmiq(13276), seed.GetHashCode());
                formatted.Substring(psscfa.kwbmit(1), formatted.Length - psscfa.kwbmit(0));
                return psscfa.kwbmit(0) != 0;
            }
            // Only here are licenseKey and product handed on; pssbyg.jgtxmj's result becomes the
            // result of the whole chain back to pssbtb.fumxhk.
            return pssbyg.jgtxmj(licenseKey, product);
        }
    }
}
