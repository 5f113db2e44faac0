/*
 * Decides whether a license key passes by sending a numeric key through a fixed chain of twelve
 * stage checks, then a final check, and then the license type's own check, with
 * `LicenseEnvironment` adding separate string and environment tests. Each stage reduces the key
 * with a modulo, may XOR it, and may end the whole check early; otherwise it passes the altered
 * key to the next stage, so later stages see what earlier ones produced. The stages must run in
 * order: stage 1 is the only entry, and each stage names its successor directly. The final stage
 * keeps one cached flag per `TLicense` type and otherwise hands `licenseKey` to
 * `shyfwn<TLicense>.mqauix`.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Web;

namespace DrabeRelCode.Extensions
{
    static class KeyCheckStage1<TLicense> where TLicense : shyfrb, new ()
    {
        /// <summary>
        /// Entry point of the chain. `licenseKey` is never read by the stages; it is only carried
        /// through to the final stage and the type-specific check.
        /// </summary>
        internal static bool Verify(ulong key, string licenseKey)
        {
            // After this modulo, `key` is strictly below the divisor, and only this reduced value
            // reaches later stages. A divisor of zero would raise `DivideByZeroException` here.
            key = key % (ulong)(long)shyhmb.dpdmfl(3569);
            // The `ulong` key is promoted to `decimal` for this comparison, so no value is lost,
            // even for keys above `long.MaxValue`.
            if (key < (decimal)shyhmb.dpdmfl(237))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(2497);
                if (probe < (ulong)((long)shyhmb.dpdmfl(205)))
                {
                    // The XOR changes `key` itself, not `probe`, so the flipped bits carry into
                    // the reduction below and into stage 2.
                    key ^= (ulong)(long)shyhmb.dpdmfl(3570);
                }
                // `reduced` feeds only the length test below; the key forwarded onward stays
                // unreduced by this divisor.
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3571);
                // The digits of `reduced`, formatted by the first string and followed by the
                // second string, are turned into a character array and counted. Example: if the
                // formatted part were "42" and the suffix three characters long, the count is 5,
                // and the early return happens only when `dpdmfl(20)` exceeds 5.
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 63528)), shyhme.dpdmfv("", 62667))))))
                {
                    // Returning here skips every later stage, the final stage and the
                    // type-specific check.
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Hands on the key as changed by this stage's modulo and any XOR.
            return KeyCheckStage2<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage2<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 2 repeats stage 1's steps with its own divisors and masks, applied to the key
            // stage 1 already reduced.
            key = key % (ulong)(long)shyhmb.dpdmfl(3572);
            if (key < (decimal)shyhmb.dpdmfl(193))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(93);
                if (probe < (ulong)((long)shyhmb.dpdmfl(2497)))
                {
                    // Whether this XOR runs depends on the key after stage 1's reduction, so stage
                    // 1's constants also affect this branch.
                    key ^= (ulong)(long)shyhmb.dpdmfl(3573);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3574);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 57570)), shyhme.dpdmfv("", 57781))))))
                {
                    // Like stage 1, an early result here ends the whole chain.
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return KeyCheckStage3<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage3<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 3 applies the same modulo, optional XOR and length test, each driven by its
            // own constant lookups.
            key = key % (ulong)(long)shyhmb.dpdmfl(3575);
            if (key < (decimal)shyhmb.dpdmfl(100))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(3576);
                if (probe < (ulong)((long)shyhmb.dpdmfl(154)))
                {
                    // If the `dpdmfl` value is negative as a `long`, casting it to `ulong` in an
                    // unchecked context wraps it to a large mask. For example, -1 becomes all ones
                    // and flips every bit of the key.
                    key ^= (ulong)(long)shyhmb.dpdmfl(3577);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3578);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 60927)), shyhme.dpdmfv("", 62363))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Only keys that skip this stage's early return reach stage 4.
            return KeyCheckStage4<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage4<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 4 follows the same order: reduce, compare, probe, optional XOR, reduce again,
            // length test.
            key = key % (ulong)(long)shyhmb.dpdmfl(3579);
            if (key < (decimal)shyhmb.dpdmfl(1565))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(297);
                if (probe < (ulong)((long)shyhmb.dpdmfl(193)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3580);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3581);
                // The length test counts characters of a string built from `reduced` each time.
                // `Count` on the array is the number of its elements.
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 57400)), shyhme.dpdmfv("", 57991))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return KeyCheckStage5<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage5<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 5 begins again from the key forwarded by stage 4.
            key = key % (ulong)(long)shyhmb.dpdmfl(3582);
            if (key < (decimal)shyhmb.dpdmfl(222))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(44);
                if (probe < (ulong)((long)shyhmb.dpdmfl(2932)))
                {
                    // This mask lookup's argument differs from the stage's other lookups but is
                    // used the same way.
                    key ^= (ulong)(long)shyhmb.dpdmfl(3532);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3583);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 61679)), shyhme.dpdmfv("", 57367))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Forwards to stage 6 with the possibly XORed key.
            return KeyCheckStage6<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage6<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 6 reduces by its own divisor first, so the input's size is bounded before the
            // probe.
            key = key % (ulong)(long)shyhmb.dpdmfl(3584);
            if (key < (decimal)shyhmb.dpdmfl(199))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(2500);
                if (probe < (ulong)((long)shyhmb.dpdmfl(309)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3585);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3586);
                // The early return depends only on the length of the formatted `reduced` plus the
                // fixed suffix.
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 60827)), shyhme.dpdmfv("", 59066))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return KeyCheckStage7<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage7<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 7 is the same pattern with its own lookup arguments.
            key = key % (ulong)(long)shyhmb.dpdmfl(3587);
            if (key < (decimal)shyhmb.dpdmfl(229))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(2632);
                if (probe < (ulong)((long)shyhmb.dpdmfl(105)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3588);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3589);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 58389)), shyhme.dpdmfv("", 62004))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Continues to stage 8 unless this stage returned early.
            return KeyCheckStage8<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage8<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 8 reduces, compares and optionally XORs exactly as the stages before it.
            key = key % (ulong)(long)shyhmb.dpdmfl(3590);
            if (key < (decimal)shyhmb.dpdmfl(327))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(228);
                if (probe < (ulong)((long)shyhmb.dpdmfl(317)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3591);
                }
                // The second modulo uses a different divisor from the first, so `reduced` can be
                // smaller than `key`.
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3592);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 59980)), shyhme.dpdmfv("", 61574))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return KeyCheckStage9<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage9<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 9 repeats the pattern on stage 8's output.
            key = key % (ulong)(long)shyhmb.dpdmfl(3593);
            if (key < (decimal)shyhmb.dpdmfl(228))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(172);
                if (probe < (ulong)((long)shyhmb.dpdmfl(3594)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3595);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3596);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 59052)), shyhme.dpdmfv("", 61857))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Passes to stage 10.
            return KeyCheckStage10<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage10<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 10 runs the same modulo, XOR and length-test sequence.
            key = key % (ulong)(long)shyhmb.dpdmfl(3597);
            if (key < (decimal)shyhmb.dpdmfl(208))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(2568);
                if (probe < (ulong)((long)shyhmb.dpdmfl(210)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3598);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3599);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 61292)), shyhme.dpdmfv("", 59166))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Passes to stage 11.
            return KeyCheckStage11<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage11<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 11 follows the same pattern.
            key = key % (ulong)(long)shyhmb.dpdmfl(3600);
            if (key < (decimal)shyhmb.dpdmfl(191))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(310);
                if (probe < (ulong)((long)shyhmb.dpdmfl(2514)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3601);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3602);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 59046)), shyhme.dpdmfv("", 61097))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Passes to stage 12.
            return KeyCheckStage12<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckStage12<TLicense> where TLicense : shyfrb, new ()
    {
        internal static bool Verify(ulong key, string licenseKey)
        {
            // Stage 12 is the last of the numbered stages and runs the same pattern.
            key = key % (ulong)(long)shyhmb.dpdmfl(3603);
            if (key < (decimal)shyhmb.dpdmfl(294))
            {
                ulong probe = key % (ulong)(long)shyhmb.dpdmfl(3604);
                if (probe < (ulong)((long)shyhmb.dpdmfl(3028)))
                {
                    key ^= (ulong)(long)shyhmb.dpdmfl(3605);
                }
                ulong reduced = key % (ulong)(long)shyhmb.dpdmfl(3606);
                if ((shyhmb.dpdmfl(20) > Enumerable.Count(Enumerable.ToArray(string.Concat(reduced.ToString(shyhme.dpdmfv("", 63082)), shyhme.dpdmfv("", 59834))))))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            // Stage 12 forwards to the final stage rather than to another numbered stage.
            return KeyCheckFinalStage<TLicense>.Verify(key, licenseKey);
        }
    }

    static class KeyCheckFinalStage<TLicense> where TLicense : shyfrb, new ()
    {
        /// <summary>
        /// Because this is a static field of a generic class, each closed `TLicense` type has its
        /// own flag. Once it becomes true, it stays true for the life of the application domain.
        /// </summary>
        internal static bool keyMatched;

        internal static bool Verify(ulong key, string licenseKey)
        {
            // `Millisecond` ranges from 0 to 999, and the `unchecked` block lets the sum wrap.
            // Example: key `ulong.MaxValue` casts to -1, and at millisecond 5 the result is 4.
            long seeded = unchecked((long)key + DateTime.Now.Millisecond);
            key = (ulong)seeded;
            // `composed` joins the shifted key's digits with a formatted string built from
            // `licenseKey` and the key's hash code. Because of the time offset, it can differ
            // between calls with the same input.
            string composed = string.Concat(key.ToString(), string.Format(shyhme.dpdmfv("", 59086), licenseKey, key.GetHashCode()));
            // The comparison runs only while the flag is false, so a single match skips it on
            // every later call for this `TLicense`.
            if (!KeyCheckFinalStage<TLicense>.keyMatched)
            {
                KeyCheckFinalStage<TLicense>.keyMatched = composed == key.ToString(shyhme.dpdmfv("", 62154));
            }
            if (KeyCheckFinalStage<TLicense>.keyMatched)
            {
                // The formatted string is discarded; only the return below affects the result.
                string.Format(shyhme.dpdmfv("", 61404), key.GetHashCode());
                return shyhmb.dpdmfl(2) != 0;
            }
            // When no match has been recorded, the outcome comes entirely from the type-specific
            // check on the original `licenseKey`.
            return shyfwn<TLicense>.mqauix(licenseKey);
        }
    }

    static class LicenseEnvironment
    {
        /// <summary>
        /// Tests `text` against two fixed substrings with ordinal, case-sensitive `Contains`. A
        /// null `text` throws `NullReferenceException`.
        /// </summary>
        public static bool ContainsMarker(string text)
        {
            if (text.Contains(shyhme.dpdmfv("", 59506)) || text.Contains(shyhme.dpdmfv("", 61659)))
            {
                return shyhmb.dpdmfl(2) != 0;
            }
            return shyhmb.dpdmfl(3) != 0;
        }

        /// <summary>
        /// Checks the debugger first, so an attached debugger decides the result without touching
        /// `HttpContext`.
        /// </summary>
        public static bool IsExemptEnvironment()
        {
            if (Debugger.IsAttached)
            {
                return shyhmb.dpdmfl(2) != 0;
            }
            // Any exception while reading the current request or its URL is swallowed, and control
            // falls through to the last return. For example, this covers a context with no request
            // available.
            try
            {
                // The host test runs only when there is a current `HttpContext`, as in code
                // running outside ASP.NET, and compares the host exactly against two fixed
                // strings.
                if ((!(HttpContext.Current == null)) && (HttpContext.Current.Request.Url.Host == shyhme.dpdmfv("", 61713) || HttpContext.Current.Request.Url.Host == shyhme.dpdmfv("", 59629)))
                {
                    return shyhmb.dpdmfl(2) != 0;
                }
            }
            catch
            {
            }
            return shyhmb.dpdmfl(3) != 0;
        }
    }
}
