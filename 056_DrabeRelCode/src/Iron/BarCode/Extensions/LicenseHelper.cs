/*
 * Two chains of static classes pass a ulong seed, the license key and a product value along. Each
 * link reduces the seed with values from dobuln.cqlxap and format strings from dobulm.cqlxam, and
 * may end the chain early. The notice chain (seven steps) ends in LicenseNoticeTrigger.Raise,
 * which calls dobuex.biyoxb unless its static suppressed flag has become true. LicenseCheck.Verify
 * starts the check chain (twenty-three steps) from a table seed; any step may return a
 * table-derived bool, and the last one returns dobuew.mugisk's result. Exceptions raised anywhere
 * in the check chain reach Verify and are rethrown as LicensingException.
 */
using System;
using System.Linq;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First link of the notice chain; it returns nothing, so its only effects are whether the
    /// chain goes on and what reaches LicenseNoticeTrigger.Raise.
    /// </summary>
    internal static class LicenseNoticeStep1
    {
        internal static void Forward(ulong seed, string licenseKey, dobtvg product)
        {
            // Unsigned modulo keeps the seed below the divisor. A zero divisor throws
            // DivideByZeroException, and nothing in this chain catches it, so the exception goes
            // straight to the caller.
            seed %= (ulong)(long)(dobuln.cqlxap(955));
            // The cast through long turns a negative table value into a huge unsigned one (-1
            // becomes 18446744073709551615), which would make this test true for every seed.
            if (seed < (ulong)(long)dobuln.cqlxap(956))
            {
                // The XOR can push the seed above the modulus just applied; the next step's own
                // modulo reduces it again.
                if (seed % (ulong)(long)dobuln.cqlxap(328) < (ulong)(long)dobuln.cqlxap(69)) seed ^= (ulong)(long)dobuln.cqlxap(957);
                // On .NET Core and later, string.GetHashCode is randomized per process, so the
                // same seed can give a hash with a different number of digits from one run to the
                // next.
                int hash = (seed % (ulong)(long)dobuln.cqlxap(958)).ToString(dobulm.cqlxam(50798)).GetHashCode();
                // An int's text is 1 to 11 characters long ("0" to "-2147483648"), plus the
                // suffix's length. A short total ends the chain here, and Raise is not reached.
                if ((hash.ToString() + dobulm.cqlxam(50802)).ToArray().Count() < dobuln.cqlxap(4)) return;
            }
            // The next step receives the already reduced, possibly XORed seed, so each step's
            // result depends on every step before it.
            LicenseNoticeStep2.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseNoticeStep2
    {
        internal static void Forward(ulong seed, string licenseKey, dobtvg product)
        {
            // Same shape as step one, with its own table indices; the divisor here applies to the
            // seed left by step one.
            seed %= (ulong)(long)(dobuln.cqlxap(959));
            if (seed < (ulong)(long)dobuln.cqlxap(960))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(961) < (ulong)(long)dobuln.cqlxap(67)) seed ^= (ulong)(long)dobuln.cqlxap(962);
                int hash = (seed % (ulong)(long)dobuln.cqlxap(963)).ToString(dobulm.cqlxam(50766)).GetHashCode();
                // Counting with ToArray().Count() gives the same number as the string's Length;
                // only the character count matters, not the content.
                if ((hash.ToString() + dobulm.cqlxam(50853)).ToArray().Count() < dobuln.cqlxap(4)) return;
            }
            LicenseNoticeStep3.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseNoticeStep3
    {
        internal static void Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(964));
            if (seed < (ulong)(long)dobuln.cqlxap(965))
            {
                // The XOR only happens when the remainder falls under the second table value;
                // otherwise the seed passes on unchanged apart from the modulo.
                if (seed % (ulong)(long)dobuln.cqlxap(966) < (ulong)(long)dobuln.cqlxap(67)) seed ^= (ulong)(long)dobuln.cqlxap(967);
                int hash = (seed % (ulong)(long)dobuln.cqlxap(694)).ToString(dobulm.cqlxam(50876)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(50816)).ToArray().Count() < dobuln.cqlxap(4)) return;
            }
            LicenseNoticeStep4.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseNoticeStep4
    {
        internal static void Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(968));
            if (seed < (ulong)(long)dobuln.cqlxap(969))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(970) < (ulong)(long)dobuln.cqlxap(2)) seed ^= (ulong)(long)dobuln.cqlxap(971);
                int hash = (seed % (ulong)(long)dobuln.cqlxap(972)).ToString(dobulm.cqlxam(50825)).GetHashCode();
                // Returning here stops the whole notice chain silently; the caller gets no signal
                // either way.
                if ((hash.ToString() + dobulm.cqlxam(50894)).ToArray().Count() < dobuln.cqlxap(4)) return;
            }
            LicenseNoticeStep5.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseNoticeStep5
    {
        internal static void Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(973));
            if (seed < (ulong)(long)dobuln.cqlxap(974))
            {
                // Step five uses a different divisor for the XOR test than for the hash input, so
                // the two remainders need not agree.
                if (seed % (ulong)(long)dobuln.cqlxap(523) < (ulong)(long)dobuln.cqlxap(47)) seed ^= (ulong)(long)dobuln.cqlxap(975);
                int hash = (seed % (ulong)(long)dobuln.cqlxap(336)).ToString(dobulm.cqlxam(50903)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(50905)).ToArray().Count() < dobuln.cqlxap(4)) return;
            }
            LicenseNoticeStep6.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseNoticeStep6
    {
        internal static void Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(976));
            if (seed < (ulong)(long)dobuln.cqlxap(977))
            {
                // Step six repeats the pattern; changing any index shifts which seeds reach the
                // trigger.
                if (seed % (ulong)(long)dobuln.cqlxap(8) < (ulong)(long)dobuln.cqlxap(55)) seed ^= (ulong)(long)dobuln.cqlxap(978);
                int hash = (seed % (ulong)(long)dobuln.cqlxap(979)).ToString(dobulm.cqlxam(49427)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(49429)).ToArray().Count() < dobuln.cqlxap(4)) return;
            }
            LicenseNoticeStep7.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseNoticeStep7
    {
        internal static void Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(980));
            if (seed < (ulong)(long)dobuln.cqlxap(981))
            {
                // Last XOR of the notice chain; the value that survives step seven's checks is the
                // one Raise receives.
                if (seed % (ulong)(long)dobuln.cqlxap(656) < (ulong)(long)dobuln.cqlxap(55)) seed ^= (ulong)(long)dobuln.cqlxap(982);
                int hash = (seed % (ulong)(long)dobuln.cqlxap(983)).ToString(dobulm.cqlxam(49434)).GetHashCode();
                if ((hash.ToString() + dobulm.cqlxam(49481)).ToArray().Count() < dobuln.cqlxap(4)) return;
            }
            // Only seeds that get past every early return in all seven steps reach the trigger.
            LicenseNoticeTrigger.Raise(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Final stage of the notice chain; it mixes in the clock and keeps one static flag across
    /// calls.
    /// </summary>
    internal static class LicenseNoticeTrigger
    {
        /// <summary>
        /// Starts false. Once set to true it is never cleared by the code here, so it lasts for the
        /// life of the process.
        /// </summary>
        internal static bool suppressed;
        internal static void Raise(ulong seed, string licenseKey, dobtvg product)
        {
            // Millisecond is 0 to 999, so the seed grows by at most 999. For example, 40 at a
            // quarter past a second becomes 290. Unsigned addition wraps in the default unchecked
            // context.
            seed += (ulong)System.DateTime.Now.Millisecond;
            // The text holds the seed's decimal digits, then a separator, the key and a trailing
            // separator; a null licenseKey concatenates as an empty segment.
            string text = seed + dobulm.cqlxam(49486) + licenseKey + dobulm.cqlxam(49500);
            // The guard keeps an earlier true value from being overwritten by a later false
            // comparison. The flag only turns true when the composed text exactly matches the seed
            // formatted with the given format string.
            if (!suppressed) suppressed = text == seed.ToString(dobulm.cqlxam(49575));
            if (suppressed) return;
            // Runs on every call that reaches the trigger while the flag is still false.
            dobuex.biyoxb(licenseKey, product);
        }
    }

    /// <summary>
    /// Entry point of the check chain; it turns failures from any step into the product's licensing
    /// exception.
    /// </summary>
    internal static class LicenseCheck
    {
        /// <summary>
        /// The bool returned comes either from an early return in one of the steps or from
        /// dobuew.mugisk at the end of step twenty-three.
        /// </summary>
        public static bool Verify(string licenseKey, dobtvg product)
        {
            try
            {
                // The starting seed is fixed by the table, so for a given key and product every
                // call follows the same path through the steps.
                ulong seed = (ulong)(long)dobuln.cqlxap(984);
                return LicenseCheckStep1.Forward(seed, licenseKey, product);
            }
            catch (Exception e)
            {
                // A null Message becomes an empty string before trimming; for example, "  bad key
                // " becomes "bad key". Only that text and the product reach LicensingException.
                throw new LicensingException(product, (e.Message ?? "").Trim());
            }
        }
    }

    /// <summary>
    /// First of the check steps; it has the same shape as the notice steps but returns a bool
    /// instead of forwarding silently.
    /// </summary>
    internal static class LicenseCheckStep1
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(985));
            // Comparing as decimal keeps the threshold's sign. A negative threshold makes this
            // test false for every seed, unlike the ulong comparison in the notice chain.
            if ((decimal)seed < new decimal(dobuln.cqlxap(560)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(536) < (ulong)(long)dobuln.cqlxap(603)) seed ^= (ulong)(long)dobuln.cqlxap(986);
                // Unlike the notice chain, the remainder's formatted text is measured directly,
                // without hashing, so its length is the same in every process.
                string text = (seed % (ulong)(long)dobuln.cqlxap(987)).ToString(dobulm.cqlxam(49577));
                // The early result is the table value at index 1 seen as a bool: true for any
                // nonzero value, false for zero.
                if (string.Concat(text, dobulm.cqlxam(49557)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            // Falling through passes the reduced seed on; the result of the rest of the chain
            // becomes this step's result.
            return LicenseCheckStep2.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep2
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            // Each step has its own divisor, so the seed's range narrows or stays the same from
            // one step to the next.
            seed %= (ulong)(long)(dobuln.cqlxap(988));
            if ((decimal)seed < new decimal(dobuln.cqlxap(989)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(527) < (ulong)(long)dobuln.cqlxap(161)) seed ^= (ulong)(long)dobuln.cqlxap(990);
                string text = (seed % (ulong)(long)dobuln.cqlxap(991)).ToString(dobulm.cqlxam(49638));
                // Every check step returns the same table-derived bool on an early exit; the steps
                // differ only in which seeds take it.
                if (string.Concat(text, dobulm.cqlxam(49663)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep3.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep3
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(992));
            if ((decimal)seed < new decimal(dobuln.cqlxap(993)))
            {
                // An XOR with a large table value can raise the seed again; the next step's modulo
                // bounds it once more.
                if (seed % (ulong)(long)dobuln.cqlxap(851) < (ulong)(long)dobuln.cqlxap(789)) seed ^= (ulong)(long)dobuln.cqlxap(994);
                string text = (seed % (ulong)(long)dobuln.cqlxap(995)).ToString(dobulm.cqlxam(49208));
                if (string.Concat(text, dobulm.cqlxam(49210)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep4.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep4
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(996));
            if ((decimal)seed < new decimal(dobuln.cqlxap(71)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(997) < (ulong)(long)dobuln.cqlxap(77)) seed ^= (ulong)(long)dobuln.cqlxap(998);
                string text = (seed % (ulong)(long)dobuln.cqlxap(999)).ToString(dobulm.cqlxam(49167));
                // Steps four to twenty-three return early on the same kind of length test, each
                // with its own format and suffix strings.
                if (string.Concat(text, dobulm.cqlxam(49169)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep5.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep5
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1000));
            if ((decimal)seed < new decimal(dobuln.cqlxap(104)))
            {
                // Step five shares the XOR divisor index with step ten's, but the thresholds
                // differ, so they split seeds differently.
                if (seed % (ulong)(long)dobuln.cqlxap(27) < (ulong)(long)dobuln.cqlxap(1001)) seed ^= (ulong)(long)dobuln.cqlxap(1002);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1003)).ToString(dobulm.cqlxam(49250));
                if (string.Concat(text, dobulm.cqlxam(49252)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep6.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep6
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1004));
            if ((decimal)seed < new decimal(dobuln.cqlxap(75)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(519) < (ulong)(long)dobuln.cqlxap(69)) seed ^= (ulong)(long)dobuln.cqlxap(1005);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1006)).ToString(dobulm.cqlxam(49270));
                // Any exception thrown here, including a zero divisor or a format error, travels
                // up the call stack to Verify's catch.
                if (string.Concat(text, dobulm.cqlxam(49272)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep7.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep7
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1007));
            if ((decimal)seed < new decimal(dobuln.cqlxap(40)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(93) < (ulong)(long)dobuln.cqlxap(550)) seed ^= (ulong)(long)dobuln.cqlxap(1008);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1009)).ToString(dobulm.cqlxam(49229));
                // The format string from the table sets how many characters the remainder prints
                // as, and so whether this exit is taken.
                if (string.Concat(text, dobulm.cqlxam(49337)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep8.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep8
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1010));
            if ((decimal)seed < new decimal(dobuln.cqlxap(89)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(74) < (ulong)(long)dobuln.cqlxap(441)) seed ^= (ulong)(long)dobuln.cqlxap(1011);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1012)).ToString(dobulm.cqlxam(49290));
                // An early return here skips steps nine to twenty-three and dobuew.mugisk
                // entirely.
                if (string.Concat(text, dobulm.cqlxam(49292)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep9.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep9
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1013));
            // Step nine's threshold comes from the same table index as step one's XOR divisor; the
            // two uses are independent.
            if ((decimal)seed < new decimal(dobuln.cqlxap(536)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(11) < (ulong)(long)dobuln.cqlxap(45)) seed ^= (ulong)(long)dobuln.cqlxap(1014);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1015)).ToString(dobulm.cqlxam(49377));
                if (string.Concat(text, dobulm.cqlxam(49357)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep10.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep10
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1016));
            if ((decimal)seed < new decimal(dobuln.cqlxap(1017)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(1001) < (ulong)(long)dobuln.cqlxap(617)) seed ^= (ulong)(long)dobuln.cqlxap(1018);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1019)).ToString(dobulm.cqlxam(49374));
                // With a zero-padded format, small remainders still print at a fixed width, which
                // changes the length compared here.
                if (string.Concat(text, dobulm.cqlxam(49938)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep11.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep11
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1020));
            if ((decimal)seed < new decimal(dobuln.cqlxap(518)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(541) < (ulong)(long)dobuln.cqlxap(1021)) seed ^= (ulong)(long)dobuln.cqlxap(1022);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1023)).ToString(dobulm.cqlxam(50020));
                // Step eleven tests the XOR against a divisor distinct from the one used for the
                // formatted remainder, as in the other steps.
                if (string.Concat(text, dobulm.cqlxam(50008)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep12.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep12
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1024));
            if ((decimal)seed < new decimal(dobuln.cqlxap(1025)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(1026) < (ulong)(long)dobuln.cqlxap(551)) seed ^= (ulong)(long)dobuln.cqlxap(1027);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1028)).ToString(dobulm.cqlxam(50090));
                // The call depth grows by one frame per step; all twenty-three frames stay on the
                // stack until a result returns.
                if (string.Concat(text, dobulm.cqlxam(50092)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep13.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep13
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1029));
            if ((decimal)seed < new decimal(dobuln.cqlxap(1030)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(96) < (ulong)(long)dobuln.cqlxap(1031)) seed ^= (ulong)(long)dobuln.cqlxap(1032);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1033)).ToString(dobulm.cqlxam(50049));
                // As in every step, licenseKey and product pass through untouched; only the seed
                // changes along the chain.
                if (string.Concat(text, dobulm.cqlxam(50061)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep14.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep14
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1034));
            if ((decimal)seed < new decimal(dobuln.cqlxap(583)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(1025) < (ulong)(long)dobuln.cqlxap(20)) seed ^= (ulong)(long)dobuln.cqlxap(1035);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1036)).ToString(dobulm.cqlxam(51023));
                // Step fourteen reuses step twelve's threshold index as its XOR divisor, so both
                // read the same table entry.
                if (string.Concat(text, dobulm.cqlxam(51030)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep15.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep15
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1037));
            if ((decimal)seed < new decimal(dobuln.cqlxap(21)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(36) < (ulong)(long)dobuln.cqlxap(1038)) seed ^= (ulong)(long)dobuln.cqlxap(1039);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1040)).ToString(dobulm.cqlxam(51117));
                // The suffix string only adds a fixed number of characters to the count, shifting
                // the cutoff for the remainder's length.
                if (string.Concat(text, dobulm.cqlxam(51124)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep16.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep16
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1041));
            if ((decimal)seed < new decimal(dobuln.cqlxap(7)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(43) < (ulong)(long)dobuln.cqlxap(84)) seed ^= (ulong)(long)dobuln.cqlxap(1042);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1043)).ToString(dobulm.cqlxam(51081));
                // Step sixteen's threshold index is small; a small threshold sends most seeds past
                // the block straight to step seventeen.
                if (string.Concat(text, dobulm.cqlxam(51085)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep17.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep17
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1044));
            if ((decimal)seed < new decimal(dobuln.cqlxap(1045)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(1046) < (ulong)(long)dobuln.cqlxap(1047)) seed ^= (ulong)(long)dobuln.cqlxap(1048);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1049)).ToString(dobulm.cqlxam(51177));
                // Returning here ends the check with the shared table value; later steps never
                // run.
                if (string.Concat(text, dobulm.cqlxam(51179)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep18.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep18
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1050));
            if ((decimal)seed < new decimal(dobuln.cqlxap(39)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(1051) < (ulong)(long)dobuln.cqlxap(540)) seed ^= (ulong)(long)dobuln.cqlxap(1052);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1053)).ToString(dobulm.cqlxam(51196));
                // Steps eighteen to twenty-three keep the same structure; reordering them would
                // change which seed each one sees.
                if (string.Concat(text, dobulm.cqlxam(51140)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep19.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep19
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1054));
            if ((decimal)seed < new decimal(dobuln.cqlxap(913)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(40) < (ulong)(long)dobuln.cqlxap(1031)) seed ^= (ulong)(long)dobuln.cqlxap(1055);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1056)).ToString(dobulm.cqlxam(51158));
                // Step nineteen shares its XOR threshold index with step thirteen's.
                if (string.Concat(text, dobulm.cqlxam(51162)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep20.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep20
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1057));
            if ((decimal)seed < new decimal(dobuln.cqlxap(1058)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(81) < (ulong)(long)dobuln.cqlxap(32)) seed ^= (ulong)(long)dobuln.cqlxap(1059);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1060)).ToString(dobulm.cqlxam(50740));
                // The remainder is formatted with step twenty's own format string before the
                // length test.
                if (string.Concat(text, dobulm.cqlxam(50744)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep21.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep21
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1061));
            if ((decimal)seed < new decimal(dobuln.cqlxap(176)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(1062) < (ulong)(long)dobuln.cqlxap(1063)) seed ^= (ulong)(long)dobuln.cqlxap(1064);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1065)).ToString(dobulm.cqlxam(50709));
                // Step twenty-one exits with the same bool as every other early return in the
                // chain.
                if (string.Concat(text, dobulm.cqlxam(50716)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep22.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep22
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1066));
            if ((decimal)seed < new decimal(dobuln.cqlxap(536)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(1067) < (ulong)(long)dobuln.cqlxap(1046)) seed ^= (ulong)(long)dobuln.cqlxap(1068);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1069)).ToString(dobulm.cqlxam(50800));
                // Step twenty-two uses the same threshold index as step nine, applied to a seed
                // already reduced by thirteen more steps.
                if (string.Concat(text, dobulm.cqlxam(50810)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            return LicenseCheckStep23.Forward(seed, licenseKey, product);
        }
    }

    internal static class LicenseCheckStep23
    {
        internal static bool Forward(ulong seed, string licenseKey, dobtvg product)
        {
            seed %= (ulong)(long)(dobuln.cqlxap(1070));
            if ((decimal)seed < new decimal(dobuln.cqlxap(1071)))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(784) < (ulong)(long)dobuln.cqlxap(1072)) seed ^= (ulong)(long)dobuln.cqlxap(1073);
                string text = (seed % (ulong)(long)dobuln.cqlxap(1074)).ToString(dobulm.cqlxam(50764));
                if (string.Concat(text, dobulm.cqlxam(50768)).ToArray().Count() < dobuln.cqlxap(4)) return dobuln.cqlxap(1) != 0;
            }
            // Seeds that pass all twenty-three steps are handed, with the key and product, to
            // dobuew.mugisk, and its bool becomes Verify's result.
            return dobuew.mugisk(seed, licenseKey, product);
        }
    }
}
