/*
 * Runs two chains of static steps driven by a numeric seed, a license key and a product value.
 * Check goes from LicenseCheckStep1 through Step7. Each step reduces the seed, may flip its bits,
 * and then either returns early or passes the new seed to the next step. The last step may set a
 * process-wide flag and otherwise calls rnfepq.yjcjbk. Validate starts from a looked-up seed, runs
 * LicenseValidationStep1 through Step22 in the same way, and ends in rnfepo.vusaix, whose bool is
 * returned unchanged back up the chain.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First link of the Check chain: it takes a seed chosen by the caller and hands it forward.
    /// </summary>
    internal static class LicenseCheckStep1
    {
        /// <summary>
        /// The seed is a ulong passed by value, so each step's changes reach the next step only
        /// through the argument it passes on, and the caller's value is untouched. The method
        /// returns nothing, so an early return ends the whole chain with no further call.
        /// </summary>
        internal static void Check(ulong seed, string licenseKey, rnfefz product)
        {
            // Reducing modulo a lookup value keeps the seed below that value for the tests that
            // follow. A zero lookup value would throw DivideByZeroException, and this chain has no
            // catch around it.
            seed %= (ulong)rnfewk.wpckdb(953);
            // Only seeds below this bound go through the bit flip and the length test. Larger
            // seeds skip straight to the next step, carrying the reduced value.
            if (seed < (ulong)rnfewk.wpckdb(954))
            {
                // The XOR changes the seed that is forwarded, so every later step sees a different
                // value depending on this remainder test.
                if (seed % (ulong)rnfewk.wpckdb(955) < (ulong)rnfewk.wpckdb(64))
                {
                    seed ^= (ulong)rnfewk.wpckdb(956);
                }

                // Formats the remainder with a format string from rnfewj.wpckcy and takes the hash
                // code of that text. On .NET Core string hashes are randomized per process, so
                // this value can differ between runs for the same seed.
                var food = (seed % (ulong)rnfewk.wpckdb(957)).ToString(rnfewj.wpckcy(55020)).GetHashCode();
                // Count here counts the characters of the hash text plus a suffix, which equals
                // its Length. An int's text is one to eleven characters (for example -5 gives
                // two), so whether this returns depends on the hash, the suffix and the lookup
                // value.
                if ((food.ToString() + rnfewj.wpckcy(54983)).ToArray().Count() < rnfewk.wpckdb(4)) return;
            }

            // Reached either when the seed was at or above the bound, or when the length test did
            // not return.
            LicenseCheckStep2.Check(seed, licenseKey, product);
        }
    }
    /// <summary>
    /// Same shape as the first step, with its own moduli, bound, XOR value and format strings.
    /// Order matters, because each modulus is applied to the seed produced by the step before.
    /// </summary>
    internal static class LicenseCheckStep2
    {
        internal static void Check(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(958);
            if (seed < (ulong)rnfewk.wpckdb(959))
            {
                if (seed % (ulong)rnfewk.wpckdb(960) < (ulong)rnfewk.wpckdb(64))
                {
                    seed ^= (ulong)rnfewk.wpckdb(961);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(688)).ToString(rnfewj.wpckcy(54990)).GetHashCode();
                if ((food.ToString() + rnfewj.wpckcy(54561)).ToArray().Count() < rnfewk.wpckdb(4)) return;
            }

            LicenseCheckStep3.Check(seed, licenseKey, product);
        }
    }
    /// <summary>
    /// The remainder test here compares against lookup index 2, where the first two steps use index
    /// 64.
    /// </summary>
    internal static class LicenseCheckStep3
    {
        internal static void Check(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(962);
            if (seed < (ulong)rnfewk.wpckdb(963))
            {
                if (seed % (ulong)rnfewk.wpckdb(964) < (ulong)rnfewk.wpckdb(2))
                {
                    seed ^= (ulong)rnfewk.wpckdb(965);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(966)).ToString(rnfewj.wpckcy(54568)).GetHashCode();
                if ((food.ToString() + rnfewj.wpckcy(54588)).ToArray().Count() < rnfewk.wpckdb(4)) return;
            }

            LicenseCheckStep4.Check(seed, licenseKey, product);
        }
    }
    /// <summary>
    /// The remainder divisor index 518 and the format-modulus index 331 belong to this step only.
    /// </summary>
    internal static class LicenseCheckStep4
    {
        internal static void Check(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(967);
            if (seed < (ulong)rnfewk.wpckdb(968))
            {
                if (seed % (ulong)rnfewk.wpckdb(518) < (ulong)rnfewk.wpckdb(57))
                {
                    seed ^= (ulong)rnfewk.wpckdb(969);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(331)).ToString(rnfewj.wpckcy(54539)).GetHashCode();
                if ((food.ToString() + rnfewj.wpckcy(54559)).ToArray().Count() < rnfewk.wpckdb(4)) return;
            }

            LicenseCheckStep5.Check(seed, licenseKey, product);
        }
    }
    internal static class LicenseCheckStep5
    {
        internal static void Check(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(970);
            if (seed < (ulong)rnfewk.wpckdb(971))
            {
                // The divisor comes from lookup index 8 and the limit from index 53. Step 6 uses
                // the same limit index, so changing that lookup moves both tests.
                if (seed % (ulong)rnfewk.wpckdb(8) < (ulong)rnfewk.wpckdb(53))
                {
                    seed ^= (ulong)rnfewk.wpckdb(972);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(973)).ToString(rnfewj.wpckcy(54630)).GetHashCode();
                if ((food.ToString() + rnfewj.wpckcy(54649)).ToArray().Count() < rnfewk.wpckdb(4)) return;
            }

            LicenseCheckStep6.Check(seed, licenseKey, product);
        }
    }
    internal static class LicenseCheckStep6
    {
        internal static void Check(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(974);
            if (seed < (ulong)rnfewk.wpckdb(975))
            {
                if (seed % (ulong)rnfewk.wpckdb(650) < (ulong)rnfewk.wpckdb(53))
                {
                    seed ^= (ulong)rnfewk.wpckdb(976);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(977)).ToString(rnfewj.wpckcy(54592)).GetHashCode();
                if ((food.ToString() + rnfewj.wpckcy(54619)).ToArray().Count() < rnfewk.wpckdb(4)) return;
            }

            // Step 7 does no modulo work; it only turns this seed into text.
            LicenseCheckStep7.Check(seed, licenseKey, product);
        }
    }
    /// <summary>
    /// Final Check link: it mixes in the clock and then either does nothing or calls rnfepq.yjcjbk
    /// with the key and product.
    /// </summary>
    internal static class LicenseCheckStep7
    {
        /// <summary>
        /// Static and shared by all calls in the process. Once it is true, nothing here resets it,
        /// so every later Check that reaches this step returns without calling rnfepq.yjcjbk.
        /// </summary>
        internal static bool isSuppressed;
        internal static void Check(ulong seed, string licenseKey, rnfefz product)
        {
            // DateTime.Now.Millisecond is 0 to 999, so the same incoming seed can give up to a
            // thousand values depending on when the call runs.
            seed += (ulong)System.DateTime.Now.Millisecond;
            // String concatenation treats a null licenseKey as empty, so a null key does not throw
            // at this point.
            var combined = seed.ToString() + rnfewj.wpckcy(54690) + licenseKey + rnfewj.wpckcy(54709);

            // Evaluated only while the flag is false. It is an ordinal string equality between the
            // concatenation and the seed formatted with another looked-up format.
            if (!isSuppressed)
                isSuppressed = combined == seed.ToString(rnfewj.wpckcy(54658));

            // Returning here skips the call below, both for this call and, because the flag stays
            // set, for later calls.
            if (isSuppressed) return;

            // The only point in the Check chain where the key and product are actually used.
            rnfepq.yjcjbk(licenseKey, product);
        }
    }
    /// <summary>
    /// Entry point of the validation chain.
    /// </summary>
    internal static class LicenseValidator {
        /// <summary>
        /// Returns what the chain returns: either an early result from one of the steps or the
        /// result of rnfepo.vusaix.
        /// </summary>
        public static bool Validate(string licenseKey, rnfefz product){
            {
                try {
                    // The starting seed is fixed by lookup, unlike Check, whose seed comes from
                    // its caller.
                    var seed = (ulong)rnfewk.wpckdb(978);
                    return LicenseValidationStep1.Validate(seed, licenseKey, product);
                } catch (System.Exception exception) {
                    // Every exception type is caught, including a LicensingException raised deeper
                    // down, and a new LicensingException is built from the product and the trimmed
                    // message. The original exception object is not passed on, so its type and
                    // stack trace are lost; a null Message becomes an empty string.
                    throw new global::IronSoftware.Exceptions.LicensingException(product, (exception.Message ?? "").Trim());
                }
            }
        }
    }
    /// <summary>
    /// First validation link. It follows the Check pattern but returns a bool, either its own early
    /// value or the value of the rest of the chain.
    /// </summary>
    internal static class LicenseValidationStep1
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            // A zero modulus throws DivideByZeroException here, which LicenseValidator turns into
            // a LicensingException.
            seed %= (ulong)rnfewk.wpckdb(979);
            // Converting the ulong to decimal lets it be compared with the lookup value directly,
            // where the Check steps cast both sides to ulong.
            if ((decimal)seed < rnfewk.wpckdb(555))
            {
                // Lookup index 531 is used here as a divisor; steps 9 and 22 use the same index as
                // their bound.
                if (seed % (ulong)rnfewk.wpckdb(531) < (ulong)rnfewk.wpckdb(597))
                {
                    seed ^= (ulong)rnfewk.wpckdb(980);
                }

                // Unlike Check, the formatted remainder text is used directly with no GetHashCode,
                // so its length depends only on the number and the format.
                var food = (seed % (ulong)rnfewk.wpckdb(981)).ToString(rnfewj.wpckcy(54677));
                // On an early exit the result is a lookup value compared with zero, not the result
                // of rnfepo.vusaix, and no later step runs.
                if ((food + rnfewj.wpckcy(54681)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            // The bool from every later step passes back up through this return unchanged.
            return LicenseValidationStep2.Validate(seed, licenseKey, product);
        }
    }
    /// <summary>
    /// Second link, same pattern with its own lookups; its reduced seed feeds step 3.
    /// </summary>
    internal static class LicenseValidationStep2
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(982);
            if ((decimal)seed < rnfewk.wpckdb(983))
            {
                if (seed % (ulong)rnfewk.wpckdb(522) < (ulong)rnfewk.wpckdb(157))
                {
                    seed ^= (ulong)rnfewk.wpckdb(984);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(985)).ToString(rnfewj.wpckcy(54723));
                if ((food + rnfewj.wpckcy(54727)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep3.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep3
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(986);
            if ((decimal)seed < rnfewk.wpckdb(987))
            {
                if (seed % (ulong)rnfewk.wpckdb(845) < (ulong)rnfewk.wpckdb(783))
                {
                    seed ^= (ulong)rnfewk.wpckdb(988);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(989)).ToString(rnfewj.wpckcy(54319));
                if ((food + rnfewj.wpckcy(54275)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep4.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep4
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(990);
            // Lookup index 69 sets the bound here, so only seeds reduced below it go on to the
            // flip and the length test.
            if ((decimal)seed < rnfewk.wpckdb(69))
            {
                if (seed % (ulong)rnfewk.wpckdb(991) < (ulong)rnfewk.wpckdb(75))
                {
                    seed ^= (ulong)rnfewk.wpckdb(992);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(993)).ToString(rnfewj.wpckcy(54294));
                if ((food + rnfewj.wpckcy(54377)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep5.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep5
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(994);
            if ((decimal)seed < rnfewk.wpckdb(102))
            {
                // The limit index 995 is also used as the divisor in step 10, so one lookup value
                // drives both tests.
                if (seed % (ulong)rnfewk.wpckdb(27) < (ulong)rnfewk.wpckdb(995))
                {
                    seed ^= (ulong)rnfewk.wpckdb(996);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(997)).ToString(rnfewj.wpckcy(54396));
                if ((food + rnfewj.wpckcy(54352)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep6.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep6
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(998);
            if ((decimal)seed < rnfewk.wpckdb(73))
            {
                if (seed % (ulong)rnfewk.wpckdb(514) < (ulong)rnfewk.wpckdb(67))
                {
                    seed ^= (ulong)rnfewk.wpckdb(999);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1000)).ToString(rnfewj.wpckcy(54963));
                if ((food + rnfewj.wpckcy(54967)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep7.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep7
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1001);
            // Index 40 is this step's bound and step 19's remainder divisor.
            if ((decimal)seed < rnfewk.wpckdb(40))
            {
                if (seed % (ulong)rnfewk.wpckdb(91) < (ulong)rnfewk.wpckdb(545))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1002);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1003)).ToString(rnfewj.wpckcy(54925));
                if ((food + rnfewj.wpckcy(54929)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep8.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep8
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1004);
            if ((decimal)seed < rnfewk.wpckdb(87))
            {
                if (seed % (ulong)rnfewk.wpckdb(72) < (ulong)rnfewk.wpckdb(436))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1005);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1006)).ToString(rnfewj.wpckcy(55022));
                if ((food + rnfewj.wpckcy(55026)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep9.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep9
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1007);
            // Shares bound index 531 with step 22, and that index is also step 1's divisor, so
            // changing that lookup shifts three steps.
            if ((decimal)seed < rnfewk.wpckdb(531))
            {
                if (seed % (ulong)rnfewk.wpckdb(11) < (ulong)rnfewk.wpckdb(52))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1008);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1009)).ToString(rnfewj.wpckcy(54984));
                if ((food + rnfewj.wpckcy(54988)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep10.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep10
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1010);
            if ((decimal)seed < rnfewk.wpckdb(60))
            {
                // Divisor index 995 also serves as step 5's limit.
                if (seed % (ulong)rnfewk.wpckdb(995) < (ulong)rnfewk.wpckdb(611))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1011);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1012)).ToString(rnfewj.wpckcy(54570));
                if ((food + rnfewj.wpckcy(54574)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep11.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep11
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1013);
            if ((decimal)seed < rnfewk.wpckdb(513))
            {
                if (seed % (ulong)rnfewk.wpckdb(536) < (ulong)rnfewk.wpckdb(1014))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1015);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1016)).ToString(rnfewj.wpckcy(54533));
                if ((food + rnfewj.wpckcy(54537)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep12.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep12
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1017);
            if ((decimal)seed < rnfewk.wpckdb(1018))
            {
                if (seed % (ulong)rnfewk.wpckdb(1019) < (ulong)rnfewk.wpckdb(546))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1020);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1021)).ToString(rnfewj.wpckcy(54624));
                if ((food + rnfewj.wpckcy(54628)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep13.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep13
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1022);
            if ((decimal)seed < rnfewk.wpckdb(1023))
            {
                // Limit index 1024 also appears in step 19's remainder test.
                if (seed % (ulong)rnfewk.wpckdb(94) < (ulong)rnfewk.wpckdb(1024))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1025);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1026)).ToString(rnfewj.wpckcy(54594));
                if ((food + rnfewj.wpckcy(54598)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep14.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep14
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1027);
            if ((decimal)seed < rnfewk.wpckdb(577))
            {
                // Divisor index 1018 is also step 12's bound.
                if (seed % (ulong)rnfewk.wpckdb(1018) < (ulong)rnfewk.wpckdb(20))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1028);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1029)).ToString(rnfewj.wpckcy(54620));
                if ((food + rnfewj.wpckcy(54688)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep15.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep15
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1030);
            if ((decimal)seed < rnfewk.wpckdb(21))
            {
                if (seed % (ulong)rnfewk.wpckdb(36) < (ulong)rnfewk.wpckdb(1031))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1032);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1033)).ToString(rnfewj.wpckcy(54716));
                if ((food + rnfewj.wpckcy(54656)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep16.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep16
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1034);
            if ((decimal)seed < rnfewk.wpckdb(7))
            {
                if (seed % (ulong)rnfewk.wpckdb(43) < (ulong)rnfewk.wpckdb(82))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1035);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1036)).ToString(rnfewj.wpckcy(54683));
                if ((food + rnfewj.wpckcy(54766)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep17.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep17
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1037);
            if ((decimal)seed < rnfewk.wpckdb(1038))
            {
                if (seed % (ulong)rnfewk.wpckdb(1039) < (ulong)rnfewk.wpckdb(1040))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1041);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1042)).ToString(rnfewj.wpckcy(54721));
                if ((food + rnfewj.wpckcy(54740)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep18.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep18
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1043);
            if ((decimal)seed < rnfewk.wpckdb(39))
            {
                if (seed % (ulong)rnfewk.wpckdb(1044) < (ulong)rnfewk.wpckdb(535))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1045);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1046)).ToString(rnfewj.wpckcy(54313));
                if ((food + rnfewj.wpckcy(54317)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep19.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep19
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1047);
            if ((decimal)seed < rnfewk.wpckdb(907))
            {
                // Limit index 1024 is shared with step 13.
                if (seed % (ulong)rnfewk.wpckdb(40) < (ulong)rnfewk.wpckdb(1024))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1048);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1049)).ToString(rnfewj.wpckcy(54288));
                if ((food + rnfewj.wpckcy(54292)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep20.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep20
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1050);
            if ((decimal)seed < rnfewk.wpckdb(1051))
            {
                if (seed % (ulong)rnfewk.wpckdb(79) < (ulong)rnfewk.wpckdb(32))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1052);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1053)).ToString(rnfewj.wpckcy(54398));
                if ((food + rnfewj.wpckcy(54338)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep21.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep21
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1054);
            if ((decimal)seed < rnfewk.wpckdb(172))
            {
                if (seed % (ulong)rnfewk.wpckdb(1055) < (ulong)rnfewk.wpckdb(1056))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1057);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1058)).ToString(rnfewj.wpckcy(54438));
                if ((food + rnfewj.wpckcy(54436)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            return LicenseValidationStep22.Validate(seed, licenseKey, product);
        }
    }
    internal static class LicenseValidationStep22
    {
        internal static bool Validate(ulong seed, string licenseKey, rnfefz product)
        {
            seed %= (ulong)rnfewk.wpckdb(1059);
            if ((decimal)seed < rnfewk.wpckdb(531))
            {
                // Divisor index 1060 is used only here, while the limit index 1039 is also step
                // 17's divisor.
                if (seed % (ulong)rnfewk.wpckdb(1060) < (ulong)rnfewk.wpckdb(1039))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1061);
                }

                var food = (seed % (ulong)rnfewk.wpckdb(1062)).ToString(rnfewj.wpckcy(54498));
                if ((food + rnfewj.wpckcy(54496)).ToArray().Count() < rnfewk.wpckdb(4)) return rnfewk.wpckdb(1) != 0;
            }
            // Last link: unless an earlier step returned, the result of rnfepo.vusaix becomes
            // Validate's result. It is called with the seed as reduced by all twenty-two steps and
            // with the key and product unchanged.
            return rnfepo.vusaix(seed, licenseKey, product);
        }
    }
}
