/*
 * Runs a ulong and a key string through a fixed chain of fourteen generic Loop classes, kytbuj
 * through kytbuw. Each class reduces the number with values from kytdkl.bpqynq and then either
 * returns early or hands the reduced number to the next class. The last Loop passes it to
 * kytbux<T>.Exit, which mixes in the current millisecond and updates a per-T static flag that
 * stays true once set. Exit then either returns or defers to kytbuz<T>.DeepCheckB with the key,
 * which the chain carries through untouched. kytbuy stands apart, holding one check on a given
 * text and one on the running environment: an attached debugger and the host of the current web
 * request.
 */
using System;
using System.Linq;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// T is not used inside any method; it only closes each class of the chain over the same type,
    /// so every T gets its own copies of these classes and of kytbux&lt;T&gt;'s static flag.
    /// </summary>
    internal static class kytbuj<T> where T : kytbpn, new()
    {
        /// <summary>
        /// Entry point of the chain: the result is either the early value bpqynq(3) != 0 or
        /// whatever the rest of the chain yields, and Key is only forwarded.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            // Reduces the input below the modulus before any test; with a modulus of 1000, an
            // input of 123456 becomes 456. A modulus of zero would throw DivideByZeroException.
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3587);
            // From here on, the reduced value rather than the caller's is what gets tested, XORed
            // and forwarded.
            pointless_number = pointless_number_for_phone_book;
            // Converting to decimal lets the unsigned number be compared with the bpqynq result
            // without a signed/unsigned cast, since decimal represents every ulong exactly.
            // Numbers at or above the bound skip all tests and go straight to the next class.
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(52)))
            {
                // The XOR happens only on this branch, so both the remainder taken next and the
                // value forwarded, if there is no early return, may be the XORed number.
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(56) < (ulong)(long)kytdkl.bpqynq(62))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3588);
                }
                // b serves only the length test below and is never forwarded.
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3589);
                // The text of b under a custom numeric format string is measured by its character
                // count, since ToArray().Count() equals the string's length; a count below
                // bpqynq(20) ends the chain here.
                if ((b.ToString("91265301102") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    // This early-exit expression is shared by every Loop class, and it is also
                    // kytbuy's fall-through result.
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            // Each Loop calls a different, later class and none calls back, so a call passes
            // through at most fourteen Loop methods before reaching kytbux<T>.Exit; despite the
            // name, nothing loops or recurses into the same method.
            return kytbuk<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbuk<T> where T : kytbpn, new()
    {
        /// <summary>
        /// Same steps as kytbuj.Loop with its own bpqynq indices for the modulus, bound, XOR test,
        /// XOR value and second modulus; its input is kytbuj's already reduced and possibly XORed
        /// value.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3590);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(207)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(81) < (ulong)(long)kytdkl.bpqynq(2729))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3591);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3592);
                if ((b.ToString("84280812110") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbul<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbul<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3593);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(246)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(2499) < (ulong)(long)kytdkl.bpqynq(218))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3594);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3595);
                if ((b.ToString("42720334031") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbum<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbum<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3596);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(62)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(118) < (ulong)(long)kytdkl.bpqynq(2499))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3597);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3598);
                if ((b.ToString("91485370201") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbun<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbun<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3599);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(124)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(3600) < (ulong)(long)kytdkl.bpqynq(176))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3601);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3602);
                if ((b.ToString("86051735347") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbuo<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbuo<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3603);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(52)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(305) < (ulong)(long)kytdkl.bpqynq(62))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3604);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3605);
                if ((b.ToString("16849831762") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbup<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbup<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3606);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(234)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(49) < (ulong)(long)kytdkl.bpqynq(2972))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3556);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3607);
                if ((b.ToString("14344254573") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbuq<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbuq<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3608);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(212)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(2502) < (ulong)(long)kytdkl.bpqynq(317))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3609);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3610);
                // Every class passes its own format string, but only the character count of the
                // formatted text matters, and the bound bpqynq(20) is the same in every class.
                if ((b.ToString("14971830185") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbur<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbur<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3611);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(239)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(2634) < (ulong)(long)kytdkl.bpqynq(129))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3612);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3613);
                if ((b.ToString("40621000162") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbus<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbus<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3614);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(334)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(67) < (ulong)(long)kytdkl.bpqynq(324))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3615);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3616);
                if ((b.ToString("80706974195") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbut<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbut<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3617);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(67)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(191) < (ulong)(long)kytdkl.bpqynq(3618))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3619);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3620);
                if ((b.ToString("73076700680") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbuu<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbuu<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3621);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(71)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(2570) < (ulong)(long)kytdkl.bpqynq(222))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3622);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3623);
                if ((b.ToString("10342968287") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbuv<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbuv<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3624);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(69)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(318) < (ulong)(long)kytdkl.bpqynq(2516))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3625);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3626);
                if ((b.ToString("41504573538") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            return kytbuw<T>.Loop(pointless_number, Key);
        }
    }
    internal static class kytbuw<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong pointless_number_for_phone_book = pointless_number % (ulong)(long)kytdkl.bpqynq(3627);
            pointless_number = pointless_number_for_phone_book;
            if ((decimal)pointless_number < new decimal(kytdkl.bpqynq(302)))
            {
                if (pointless_number % (ulong)(long)kytdkl.bpqynq(3628) < (ulong)(long)kytdkl.bpqynq(2892))
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3629);
                }
                ulong b = pointless_number % (ulong)(long)kytdkl.bpqynq(3630);
                if ((b.ToString("06223349907") + "").ToArray().Count() < kytdkl.bpqynq(20))
                {
                    return kytdkl.bpqynq(3) != 0;
                }
            }
            // As the last link, this class calls Exit instead of another Loop, and Exit is where
            // the time-dependent step and the key-based check happen.
            return kytbux<T>.Exit(pointless_number, Key);
        }
    }
    internal static class kytbux<T> where T : kytbpn, new()
    {
        /// <summary>
        /// Being static in a generic class, one flag exists per closed kytbux&lt;T&gt; and is
        /// shared by every call and thread using that T. It starts false, and Exit never sets it
        /// back to false.
        /// </summary>
        internal static bool _also_pointless = false;
        internal static bool Exit(ulong pointless_number, string Key)
        {
            // Adds DateTime.Now.Millisecond (0 to 999), so the same input yields different numbers
            // on different calls; a reduced 456 read at millisecond 250 becomes 706. The long cast
            // is unchecked by default, so very large values wrap instead of throwing.
            long shiftedNumber = (long)pointless_number + DateTime.Now.Millisecond;
            pointless_number = (ulong)shiftedNumber;
            // YoSer begins with the number's plain decimal text, and ThinkHomeAgain is the same
            // string under another name.
            string YoSer = pointless_number.ToString() + string.Format("", Key, pointless_number.GetHashCode());
            string ThinkHomeAgain = YoSer;
            // A true flag stays true; otherwise the flag takes the result of comparing that text
            // with the number formatted under a custom format string.
            _also_pointless = (_also_pointless == false ? ThinkHomeAgain == pointless_number.ToString("6941344437") : true);
            // Once the flag is true for this T, every later Exit returns bpqynq(2) != 0 here and
            // DeepCheckB is no longer reached.
            if (_also_pointless == true) { string.Format("", pointless_number.GetHashCode()); return kytdkl.bpqynq(2) != 0; }
            // Reached only while the flag is false; kytbuz<T>.DeepCheckB receives the key that the
            // whole chain left untouched, and its result becomes the chain's result.
            return kytbuz<T>.DeepCheckB(Key);
        }

    }
    /// <summary>
    /// Holds two standalone checks with the same result convention: a match returns bpqynq(2) != 0
    /// and falling through returns bpqynq(3) != 0.
    /// </summary>
    internal static class kytbuy
    {
        /// <summary>
        /// text must be non-null, because calling Contains on a null reference throws
        /// NullReferenceException; either Contains test succeeding ends the method with the match
        /// result.
        /// </summary>
        public static bool hbehmx(string text)
        {
            if (text.Contains(""))
            {
                return kytdkl.bpqynq(2) != 0;
            }

            if (text.Contains(""))
            {
                return kytdkl.bpqynq(2) != 0;
            }

            return kytdkl.bpqynq(3) != 0;
        }

        /// <summary>
        /// Inspects the running process rather than an argument, and the debugger test comes first
        /// so it applies even outside a web request.
        /// </summary>
        public static bool hbehmy()
        {

            if (System.Diagnostics.Debugger.IsAttached)
            {
                return kytdkl.bpqynq(2) != 0;
            }
            // Reading HttpContext and its Request can throw, for instance when no request is
            // available; the empty catch swallows that and lets control fall through to the
            // default result.
            try
            {
                // Current is null outside an ASP.NET request, so non-web callers skip the host
                // tests.
                if (System.Web.HttpContext.Current != null)
                {
                    if (System.Web.HttpContext.Current.Request.Url.Host == "")
                    {
                        return kytdkl.bpqynq(2) != 0;
                    }
                    if (System.Web.HttpContext.Current.Request.Url.Host == "")
                    {
                        return kytdkl.bpqynq(2) != 0;
                    }
                }

            }
            catch { }
            // Reached when no debugger is attached and neither host test matched, or when reading
            // the request threw.
            return kytdkl.bpqynq(3) != 0;
        }
    }
}
