/*
 * Runs two chains of static steps: one decides whether a license key is accepted for an lkfrld
 * context, and one registers a key. Validation passes the same seed, key, context and out message
 * from step to step. Any step may end the chain early; otherwise LicenseValidationFinal answers
 * from its static alreadyMatched flag or defers to lkfruu.vpdxwq. Registration starts in
 * LicenseRegistration.Register with a seed from the lkfscc table, walks thirteen steps that may
 * each stop silently, and ends in lkfrof.jifrxj. Every step reduces and may XOR the seed before
 * passing it on, so reordering steps changes every later decision.
 */
using System;
using System.Linq;
using DrabeRelCode;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First link of the validation chain. No step calls it, and each later validation step is
    /// reached only through it.
    /// </summary>
    internal static class LicenseValidationStep1
    {
        /// <summary>
        /// Returns either this step's own early answer or whatever Step2 and the links after it
        /// return. The out message is assigned on the early exit here or by the callee, which
        /// satisfies C# definite assignment on both paths.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            // The modulo comes first, so the threshold test and everything downstream work on the
            // reduced value. A table value of zero here would throw DivideByZeroException.
            seed %= (ulong)lkfscc.gvpath(277);
            // Only seeds below this bound can stop the chain at this step. Larger seeds go on to
            // Step2 with just the modulo applied.
            if (seed < (ulong)lkfscc.gvpath(278))
            {
                if (seed % (ulong)lkfscc.gvpath(279) < (ulong)lkfscc.gvpath(56))
                {
                    // The XOR happens before hashing and stays in the seed passed to the next
                    // step, so it also shifts Step2's modulo.
                    seed ^= (ulong)lkfscc.gvpath(280);
                }
                // The seed is reduced again, formatted with a table format string and hashed. Only
                // the number of characters in the hash's decimal text matters below. String hashes
                // on .NET Core are randomized per process, so this value can differ between runs.
                var num = (seed % (ulong)lkfscc.gvpath(281)).ToString(lkfscb.gvpate(1830)).GetHashCode();
                // An int prints as 1 to 11 characters (-2147483648 is 11), and the table suffix
                // adds its own length. The combined character count is then compared with
                // lkfscc.gvpath(4).
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1834))).Count() < lkfscc.gvpath(4))
                {
                    // The message is built from the reduced seed through a table format string,
                    // not from the license key or context.
                    message = string.Format(lkfscb.gvpate(1844), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    // The early verdict is whatever boolean the table value gvpath(1) yields, not
                    // a check computed from licenseKey or context.
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // The mutated seed, not the caller's original, is forwarded, while licenseKey and
            // context pass through untouched.
            return LicenseValidationStep2.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep2
    {
        /// <summary>
        /// Works like Step1 with its own table indices. It receives the seed already reduced, and
        /// possibly XORed, by Step1.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            // A seed that Step1 reduced but did not XOR is already below Step1's modulus. This
            // reduction therefore changes it only if this modulus is the smaller one.
            seed %= (ulong)lkfscc.gvpath(282);
            if (seed < (ulong)lkfscc.gvpath(283))
            {
                if (seed % (ulong)lkfscc.gvpath(284) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(285);
                }
                var num = (seed % (ulong)lkfscc.gvpath(286)).ToString(lkfscb.gvpate(1882)).GetHashCode();
                // Same length test as Step1: the hash text plus a table suffix, counted in
                // characters.
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1886))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1896), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Falls through to Step3 whenever the seed is at or above the bound or the length test
            // does not pass.
            return LicenseValidationStep3.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep3
    {
        /// <summary>
        /// Third validation link, with the same logic. Here lkfscc.gvpath(20) is the remainder
        /// cutoff that decides whether the XOR applies.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(287);
            if (seed < (ulong)lkfscc.gvpath(288))
            {
                if (seed % (ulong)lkfscc.gvpath(289) < (ulong)lkfscc.gvpath(20))
                {
                    seed ^= (ulong)lkfscc.gvpath(290);
                }
                var num = (seed % (ulong)lkfscc.gvpath(291)).ToString(lkfscb.gvpate(1934)).GetHashCode();
                // Each step uses its own suffix and format indices, so the length threshold is met
                // differently per step even for equal seeds.
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1938))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1948), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Hands the possibly changed seed to Step4.
            return LicenseValidationStep4.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep4
    {
        /// <summary>
        /// Fourth validation link, with the same modulo, threshold, XOR, hash and length sequence.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(292);
            if (seed < (ulong)lkfscc.gvpath(293))
            {
                // With a divisor of 7 and a cutoff of 3, seed 10 leaves remainder 3 and is not
                // XORed, while seed 9 leaves 2 and is.
                if (seed % (ulong)lkfscc.gvpath(294) < (ulong)lkfscc.gvpath(56))
                {
                    seed ^= (ulong)lkfscc.gvpath(295);
                }
                var num = (seed % (ulong)lkfscc.gvpath(296)).ToString(lkfscb.gvpate(1986)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1990))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(2000), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Hands the seed to Step5 when this step does not return early.
            return LicenseValidationStep5.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep5
    {
        /// <summary>
        /// Fifth validation link. Its XOR cutoff is again gvpath(56), as in Step1 and Step4.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(297);
            if (seed < (ulong)lkfscc.gvpath(298))
            {
                if (seed % (ulong)lkfscc.gvpath(299) < (ulong)lkfscc.gvpath(56))
                {
                    seed ^= (ulong)lkfscc.gvpath(300);
                }
                // The hash input is the seed modulo gvpath(301), printed with a table format, so
                // only its digit text feeds the hash.
                var num = (seed % (ulong)lkfscc.gvpath(301)).ToString(lkfscb.gvpate(2033)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(2037))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1543), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Continues with Step6.
            return LicenseValidationStep6.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep6
    {
        /// <summary>
        /// Sixth validation link. It uses gvpath(3) both as the XOR cutoff and as the hash modulus.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(302);
            if (seed < (ulong)lkfscc.gvpath(303))
            {
                if (seed % (ulong)lkfscc.gvpath(304) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(305);
                }
                // The hash input is the seed modulo gvpath(3), the same value used as the cutoff
                // above, so the formatted number is always below that cutoff.
                var num = (seed % (ulong)lkfscc.gvpath(3)).ToString(lkfscb.gvpate(1932)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1941))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1965), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Continues with Step7.
            return LicenseValidationStep7.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep7
    {
        /// <summary>
        /// Seventh validation link, same sequence with indices 306 to 310.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(306);
            if (seed < (ulong)lkfscc.gvpath(307))
            {
                if (seed % (ulong)lkfscc.gvpath(308) < (ulong)lkfscc.gvpath(56))
                {
                    seed ^= (ulong)lkfscc.gvpath(309);
                }
                // As in every step, the hashed value is reduced once more, but that reduction does
                // not change the seed carried forward.
                var num = (seed % (ulong)lkfscc.gvpath(310)).ToString(lkfscb.gvpate(1984)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1993))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(2017), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Continues with Step8.
            return LicenseValidationStep8.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep8
    {
        /// <summary>
        /// Eighth validation link. Its XOR test divides by gvpath(85), a table index outside the
        /// run used by the neighbouring steps.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(311);
            if (seed < (ulong)lkfscc.gvpath(312))
            {
                if (seed % (ulong)lkfscc.gvpath(85) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(313);
                }
                // The length test below depends only on this hash's decimal text and the suffix at
                // gvpate(2044).
                var num = (seed % (ulong)lkfscc.gvpath(314)).ToString(lkfscb.gvpate(2039)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(2044))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1556), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Continues with Step9.
            return LicenseValidationStep9.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep9
    {
        /// <summary>
        /// Ninth validation link, same sequence with indices 315 to 319.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(315);
            if (seed < (ulong)lkfscc.gvpath(316))
            {
                if (seed % (ulong)lkfscc.gvpath(317) < (ulong)lkfscc.gvpath(56))
                {
                    seed ^= (ulong)lkfscc.gvpath(318);
                }
                var num = (seed % (ulong)lkfscc.gvpath(319)).ToString(lkfscb.gvpate(1579)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1584))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1595), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Continues with Step10.
            return LicenseValidationStep10.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep10
    {
        /// <summary>
        /// Tenth validation link. Here the hash modulus is gvpath(10) and the XOR cutoff is
        /// gvpath(55).
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(320);
            if (seed < (ulong)lkfscc.gvpath(321))
            {
                if (seed % (ulong)lkfscc.gvpath(322) < (ulong)lkfscc.gvpath(55))
                {
                    seed ^= (ulong)lkfscc.gvpath(323);
                }
                var num = (seed % (ulong)lkfscc.gvpath(10)).ToString(lkfscb.gvpate(1614)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1620))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1629), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Continues with Step11.
            return LicenseValidationStep11.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep11
    {
        /// <summary>
        /// Eleventh validation link, with gvpath(71) as the XOR cutoff.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(324);
            if (seed < (ulong)lkfscc.gvpath(325))
            {
                if (seed % (ulong)lkfscc.gvpath(326) < (ulong)lkfscc.gvpath(71))
                {
                    seed ^= (ulong)lkfscc.gvpath(327);
                }
                var num = (seed % (ulong)lkfscc.gvpath(328)).ToString(lkfscb.gvpate(1652)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1656))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1669), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // Continues with Step12.
            return LicenseValidationStep12.Validate(seed, licenseKey, context, out message);
        }
    }

    internal static class LicenseValidationStep12
    {
        /// <summary>
        /// Twelfth and last intermediate validation link, with gvpath(34) as the XOR cutoff.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(329);
            if (seed < (ulong)lkfscc.gvpath(330))
            {
                if (seed % (ulong)lkfscc.gvpath(331) < (ulong)lkfscc.gvpath(34))
                {
                    seed ^= (ulong)lkfscc.gvpath(332);
                }
                var num = (seed % (ulong)lkfscc.gvpath(333)).ToString(lkfscb.gvpate(1688)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(string.Concat(num.ToString(), lkfscb.gvpate(1702))).Count() < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(1711), seed);
                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                    return lkfscc.gvpath(1) != 0;
                }
            }
            // A seed that passes all twelve steps reaches LicenseValidationFinal, carrying every
            // reduction and XOR made along the way.
            return LicenseValidationFinal.Validate(seed, licenseKey, context, out message);
        }
    }

    /// <summary>
    /// Ends the validation chain. It answers from a process-wide flag or hands off to
    /// lkfruu.vpdxwq.
    /// </summary>
    internal static class LicenseValidationFinal
    {
        /// <summary>
        /// Static and shared by all calls. Once set true, nothing here sets it back, so every later
        /// call, for any key or context, takes the early answer below.
        /// </summary>
        internal static bool alreadyMatched;
        /// <summary>
        /// The only validation step that reads licenseKey and context directly instead of just
        /// passing them on.
        /// </summary>
        internal static bool Validate(ulong seed, string licenseKey, lkfrld context, out string message)
        {
            // DateTime.Now.Millisecond adds 0 to 999, so the same key and context can yield a
            // different seed on each call.
            seed += (ulong)DateTime.Now.Millisecond;
            // prefix holds the seed's plain decimal digits, for example 1234 for a seed of 1234.
            var prefix = seed.ToString();
            // combined appends text formatted from licenseKey and context to those digits. A null
            // key formats as empty text under string.Format.
            var combined = prefix + string.Format(lkfscb.gvpate(1735), licenseKey, context);
            // The comparison runs only until it first succeeds. After that, the flag alone
            // decides.
            if (!alreadyMatched)
            {
                // Matches only if the seed, formatted with the table format string, equals the
                // digits plus the key-and-context text, character for character.
                alreadyMatched = combined == seed.ToString(lkfscb.gvpate(1755));
            }
            if (alreadyMatched)
            {
                // The message names the context rather than the key or seed.
                message = string.Format(lkfscb.gvpate(1760), context);
                message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
                // This return value comes from table value gvpath(0), while the early exits in the
                // steps use gvpath(1).
                return lkfscc.gvpath(0) != 0;
            }
            // In every other case, both the verdict and the out message come entirely from
            // lkfruu.vpdxwq.
            return lkfruu.vpdxwq(licenseKey, context, out message);
        }
    }

    /// <summary>
    /// Entry point of the registration chain.
    /// </summary>
    internal static class LicenseRegistration
    {
        /// <summary>
        /// Has no return value, so a caller cannot tell whether the chain reached lkfrof.jifrxj or
        /// stopped at some step.
        /// </summary>
        public static void Register(string licenseKey, lkfrld context)
        {
            // The starting seed is a fixed table value, so the path through the steps depends on
            // table values and string hashing, not on the key.
            ulong seed = (ulong)lkfscc.gvpath(334);
            // The key and context are forwarded unchanged through every registration step.
            LicenseRegistrationStep1.Run(seed, licenseKey, context);
        }
    }

    /// <summary>
    /// First registration link. It mirrors a validation step, except that an early exit simply
    /// returns, with no message and no result.
    /// </summary>
    internal static class LicenseRegistrationStep1
    {
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            // As in validation, a table value of zero here would throw DivideByZeroException
            // before any test runs.
            seed %= (ulong)lkfscc.gvpath(335);
            if (seed < (ulong)lkfscc.gvpath(336))
            {
                if (seed % (ulong)lkfscc.gvpath(184) < (ulong)lkfscc.gvpath(10))
                {
                    seed ^= (ulong)lkfscc.gvpath(337);
                }
                var num = (seed % (ulong)lkfscc.gvpath(338)).ToString(lkfscb.gvpate(1773)).GetHashCode();
                // Here the suffix is joined with + rather than string.Concat. An early return ends
                // registration, so no later step and no lkfrof.jifrxj call happens.
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(1786)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep2.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep2
    {
        /// <summary>
        /// Second registration link. Its XOR cutoff is gvpath(74), and its format strings sit at
        /// indices 6403 and 6408.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(339);
            if (seed < (ulong)lkfscc.gvpath(340))
            {
                if (seed % (ulong)lkfscc.gvpath(341) < (ulong)lkfscc.gvpath(74))
                {
                    seed ^= (ulong)lkfscc.gvpath(342);
                }
                var num = (seed % (ulong)lkfscc.gvpath(343)).ToString(lkfscb.gvpate(6403)).GetHashCode();
                // Stops registration silently when the hash text plus suffix is shorter than
                // gvpath(4) characters.
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(6408)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep3.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep3
    {
        /// <summary>
        /// Third registration link, with gvpath(55) as the XOR cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(344);
            if (seed < (ulong)lkfscc.gvpath(345))
            {
                if (seed % (ulong)lkfscc.gvpath(346) < (ulong)lkfscc.gvpath(55))
                {
                    seed ^= (ulong)lkfscc.gvpath(347);
                }
                var num = (seed % (ulong)lkfscc.gvpath(348)).ToString(lkfscb.gvpate(6417)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(6430)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep4.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep4
    {
        /// <summary>
        /// Fourth registration link, with gvpath(34) as the XOR cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(349);
            if (seed < (ulong)lkfscc.gvpath(350))
            {
                if (seed % (ulong)lkfscc.gvpath(351) < (ulong)lkfscc.gvpath(34))
                {
                    seed ^= (ulong)lkfscc.gvpath(352);
                }
                var num = (seed % (ulong)lkfscc.gvpath(353)).ToString(lkfscb.gvpate(6439)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(6444)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep5.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep5
    {
        /// <summary>
        /// Fifth registration link, with gvpath(74) as the XOR cutoff, as in Step2.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(354);
            if (seed < (ulong)lkfscc.gvpath(355))
            {
                if (seed % (ulong)lkfscc.gvpath(356) < (ulong)lkfscc.gvpath(74))
                {
                    seed ^= (ulong)lkfscc.gvpath(357);
                }
                var num = (seed % (ulong)lkfscc.gvpath(358)).ToString(lkfscb.gvpate(6460)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(6464)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep6.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep6
    {
        /// <summary>
        /// Sixth registration link, with gvpath(2) as the XOR cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(359);
            if (seed < (ulong)lkfscc.gvpath(360))
            {
                if (seed % (ulong)lkfscc.gvpath(361) < (ulong)lkfscc.gvpath(2))
                {
                    seed ^= (ulong)lkfscc.gvpath(362);
                }
                var num = (seed % (ulong)lkfscc.gvpath(363)).ToString(lkfscb.gvpate(6482)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(6486)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep7.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep7
    {
        /// <summary>
        /// Seventh registration link. It divides by gvpath(95) for the XOR test, as Step10 does.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(364);
            if (seed < (ulong)lkfscc.gvpath(365))
            {
                if (seed % (ulong)lkfscc.gvpath(95) < (ulong)lkfscc.gvpath(20))
                {
                    seed ^= (ulong)lkfscc.gvpath(366);
                }
                var num = (seed % (ulong)lkfscc.gvpath(367)).ToString(lkfscb.gvpate(6496)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(6500)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep8.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep8
    {
        /// <summary>
        /// Eighth registration link, with gvpath(10) as the XOR cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(368);
            if (seed < (ulong)lkfscc.gvpath(369))
            {
                if (seed % (ulong)lkfscc.gvpath(370) < (ulong)lkfscc.gvpath(10))
                {
                    seed ^= (ulong)lkfscc.gvpath(371);
                }
                var num = (seed % (ulong)lkfscc.gvpath(372)).ToString(lkfscb.gvpate(1573)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(1577)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep9.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep9
    {
        /// <summary>
        /// Ninth registration link, with gvpath(20) as the XOR cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(373);
            if (seed < (ulong)lkfscc.gvpath(374))
            {
                if (seed % (ulong)lkfscc.gvpath(375) < (ulong)lkfscc.gvpath(20))
                {
                    seed ^= (ulong)lkfscc.gvpath(376);
                }
                var num = (seed % (ulong)lkfscc.gvpath(377)).ToString(lkfscb.gvpate(1608)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(1612)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep10.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep10
    {
        /// <summary>
        /// Tenth registration link. It shares the gvpath(95) divisor with Step7 but uses gvpath(3)
        /// as its cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(378);
            if (seed < (ulong)lkfscc.gvpath(379))
            {
                if (seed % (ulong)lkfscc.gvpath(95) < (ulong)lkfscc.gvpath(3))
                {
                    seed ^= (ulong)lkfscc.gvpath(380);
                }
                var num = (seed % (ulong)lkfscc.gvpath(381)).ToString(lkfscb.gvpate(1631)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(1650)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep11.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep11
    {
        /// <summary>
        /// Eleventh registration link, with gvpath(4) as the XOR cutoff, the same value the length
        /// test compares against.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(382);
            if (seed < (ulong)lkfscc.gvpath(383))
            {
                if (seed % (ulong)lkfscc.gvpath(384) < (ulong)lkfscc.gvpath(4))
                {
                    seed ^= (ulong)lkfscc.gvpath(385);
                }
                var num = (seed % (ulong)lkfscc.gvpath(386)).ToString(lkfscb.gvpate(1658)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(1666)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep12.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep12
    {
        /// <summary>
        /// Twelfth registration link, also with gvpath(4) as the XOR cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(387);
            if (seed < (ulong)lkfscc.gvpath(388))
            {
                if (seed % (ulong)lkfscc.gvpath(389) < (ulong)lkfscc.gvpath(4))
                {
                    seed ^= (ulong)lkfscc.gvpath(390);
                }
                var num = (seed % (ulong)lkfscc.gvpath(391)).ToString(lkfscb.gvpate(1690)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(1694)).Count() < lkfscc.gvpath(4))
                    return;
            }
            LicenseRegistrationStep13.Run(seed, licenseKey, context);

        }
    }

    internal static class LicenseRegistrationStep13
    {
        /// <summary>
        /// Last registration link, with gvpath(74) as the XOR cutoff.
        /// </summary>
        internal static void Run(ulong seed, string licenseKey, lkfrld context)
        {
            seed %= (ulong)lkfscc.gvpath(392);
            if (seed < (ulong)lkfscc.gvpath(393))
            {
                if (seed % (ulong)lkfscc.gvpath(394) < (ulong)lkfscc.gvpath(74))
                {
                    seed ^= (ulong)lkfscc.gvpath(395);
                }
                var num = (seed % (ulong)lkfscc.gvpath(396)).ToString(lkfscb.gvpate(1705)).GetHashCode();
                if (System.Linq.Enumerable.ToArray(num.ToString() + lkfscb.gvpate(1724)).Count() < lkfscc.gvpath(4))
                    return;
            }
            // Reached only when no registration step returned early. The seed passed on carries
            // every reduction and XOR applied along the way.
            lkfrof.jifrxj(seed, licenseKey, context);

        }
    }
}
