/*
 * Two chains of static generic stages pass a ulong and a license key from stage to stage, and each
 * stage may stop the run early. Each stage takes the number modulo a value from kytdkl.bpqynq and,
 * inside a range, may XOR it. It then compares the length of a formatted string with
 * kytdkl.bpqynq(20): a shorter string returns early, otherwise control passes to the next stage.
 * kytbsg.yinwfy is the entry point; it runs kytbsh through kytbsp, then hands off to kytbsq, and
 * turns any exception into a licensing exception. The key-only chain kytbse and kytbsf ends in
 * kytbuz.DeepCheckA, and kytbsf keeps one static flag per TLicense.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// TLicense is not used inside this class; it only fixes which closed kytbsf and kytbuz types
    /// the call reaches, so every stage must be called with the same TLicense.
    /// </summary>
    internal static class kytbse<TLicense> where TLicense : kytbpn, new()
    {
        //Pointless_number is always >= 0
        internal static bool Loop(ulong pointless_number, string Key)
        {
            // The modulo brings any input into the range from zero to one below
            // kytdkl.bpqynq(905); if that value casts to zero, the operator throws
            // DivideByZeroException.
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(905);
            // The cast to decimal lets the bound from kytdkl.bpqynq(164) be compared without first
            // casting it to ulong, unlike the other bounds in this document.
            if ((decimal)pointless_number < kytdkl.bpqynq(164))
            {
                // The XOR runs only when the remainder is below kytdkl.bpqynq(2998), so the tests
                // below see a changed value only for part of the range.
                if (pointless_number % (ulong)kytdkl.bpqynq(21) < (ulong)kytdkl.bpqynq(2998))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3387);
                var sz1 = pointless_number % (ulong)kytdkl.bpqynq(3388);
                // ToArray().Count() is the combined character count of the formatted remainder and
                // the appended string; a string shorter than kytdkl.bpqynq(20) makes the method
                // return early.
                if (string.Concat(sz1.ToString(kytdko.bpqyoa("", 59296)), kytdko.bpqyoa("", 57669))
                    .ToArray()
                    .Count() < kytdkl.bpqynq(20))
                {
                    // The early return is whether kytdkl.bpqynq(3) is nonzero, so it does not
                    // depend on the key.
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            // Values that reach this line are passed on, already reduced and maybe XORed, together
            // with the unchanged key.
            return kytbsf<TLicense>.Exit(pointless_number, Key);
        }
    }

    internal static class kytbsf<TLicense> where TLicense : kytbpn, new()
    {
        /// <summary>
        /// The flag is static per closed generic type, so each TLicense has its own. It is only
        /// assigned while false, so once it turns true it stays true for the rest of the process.
        /// </summary>
        internal static bool _also_pointless;
        //Pointless_number is always >= 0
        internal static bool Exit(ulong pointless_number, string Key)
        {
            // DateTime.Now.Millisecond is between 0 and 999, so the value used below depends on
            // when the call happens. For example, an input of 10 read at millisecond 250 becomes
            // 260.
            var stringVar = (long)pointless_number + DateTime.Now.Millisecond;
            pointless_number = (ulong)stringVar;

            // The built string starts with the number's default decimal text, followed by a format
            // that takes the key and the number's hash.
            string stringVarB = pointless_number + string.Format(kytdko.bpqyoa("", 60027), Key, pointless_number.GetHashCode());
            if (!_also_pointless)
            {
                // The flag is set when the built string equals the number formatted with a kytdko
                // string. After that, every later call on this TLicense takes the branch below
                // without comparing again.
                _also_pointless = stringVarB == pointless_number.ToString(kytdko.bpqyoa("", 63284));
            }

            if (_also_pointless)
            {
                // The formatted result is not stored, so this line has no effect on the return
                // value.
                string.Format(kytdko.bpqyoa("", 62776), pointless_number.GetHashCode());
                return kytdkl.bpqynq(2) != 0;
            }

            // Only when the flag is false does the key reach kytbuz.DeepCheckA, whose result is
            // returned as it stands.
            return kytbuz<TLicense>.DeepCheckA(Key);
        }
    }

    internal static class kytbsg<TLicense> where TLicense : kytbpn, new()
    {
        /// <summary>
        /// message starts empty so that the out parameter is assigned even when the chain throws
        /// before any stage sets it.
        /// </summary>
        public static bool yinwfy(string key, string product, Assembly assembly, out string message)
        {
            message = "";
            try
            {
                // The chain starts from the fixed seed kytdkl.bpqynq(3389), so the input to the
                // first stage is the same on every call.
                return kytbsh<TLicense>.Loop((ulong)kytdkl.bpqynq(3389), key, product, assembly, out message);
            }
            catch (Exception exc)
            {

                // Whatever message held when the exception was thrown is joined to the exception
                // text with a kytdko separator and trimmed, then given to
                // LicensingException.Throw.
                IronSoftware.Licenses.Exceptions.LicensingException.Throw((message + kytdko.bpqyoa("", 59087) + exc.Message).Trim());
            }

            // This line runs only if LicensingException.Throw returns normally, so the method
            // cannot end without a result or an exception.
            throw new Exception(kytdko.bpqyoa("", 62174));
        }
    }
    internal static class kytbsh<TLicense> where TLicense : kytbpn, new()
    {
        /// <summary>
        /// The first stage of the key-and-assembly chain. Key, Product and AssemblyBeingLicensed
        /// pass through every stage unchanged, and only pointless_number and Message are changed.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3390);
            if (pointless_number < (ulong)kytdkl.bpqynq(3391))
            {
                // The XOR applies only when the remainder is below kytdkl.bpqynq(99), so some
                // values reach the length test unchanged.
                if (pointless_number % (ulong)kytdkl.bpqynq(3392) < (ulong)kytdkl.bpqynq(99))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3393);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3394);
                // The remainder is formatted with a kytdko string and hashed; the int hash may be
                // negative, so its text can include a minus sign that adds one character.
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 58953)).GetHashCode();
                // The length compared is that of the hash's text joined with a second kytdko
                // string; a shorter result ends the chain here.
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 61525)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    // On an early stop the message is formatted from the reduced number, not from
                    // the remainder.
                    Message = string.Format(kytdko.bpqyoa("", 63569), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            // The out Message is passed straight on, so whichever stage stops the chain sets what
            // the caller sees.
            return kytbsi<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    internal static class kytbsi<TLicense> where TLicense : kytbpn, new()
    {
        /// <summary>
        /// Same shape as the stage before, with its own modulus, XOR mask and string indexes; it
        /// receives the number already reduced by kytbsh.
        /// </summary>
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3395);
            if (pointless_number < (ulong)kytdkl.bpqynq(3356))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(3166) < (ulong)kytdkl.bpqynq(29))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3396);

                // The remainder here is taken modulo kytdkl.bpqynq(210), which is smaller than the
                // other table lookups in this document and not one of the stage-specific values.
                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(210);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 58932)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 61694)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 62763), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            return kytbsj<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    /// <summary>
    /// Each stage takes the previous stage's output modulo a new value, so the range a stage can
    /// see depends on all earlier moduli.
    /// </summary>
    internal static class kytbsj<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3397);
            if (pointless_number < (ulong)kytdkl.bpqynq(3398))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(2962) < (ulong)kytdkl.bpqynq(9))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3399);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3400);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 62943)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 59436)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 60380), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            return kytbsk<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    /// <summary>
    /// Same test again; only the kytdkl and kytdko indexes differ from the stages before it.
    /// </summary>
    internal static class kytbsk<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3401);
            if (pointless_number < (ulong)kytdkl.bpqynq(3402))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(2044) < (ulong)kytdkl.bpqynq(10))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3403);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3404);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 63376)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 60583)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 57679), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            return kytbsl<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    /// <summary>
    /// Here too a value that fails the range test skips the XOR and the length test and goes
    /// directly to the next stage.
    /// </summary>
    internal static class kytbsl<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3405);
            if (pointless_number < (ulong)kytdkl.bpqynq(3406))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(2626) < (ulong)kytdkl.bpqynq(99))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3407);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(2918);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 58782)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 60041)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 59535), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            return kytbsm<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    /// <summary>
    /// The remainder in this stage is taken modulo kytdkl.bpqynq(61).
    /// </summary>
    internal static class kytbsm<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3408);
            if (pointless_number < (ulong)kytdkl.bpqynq(3409))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(3410) < (ulong)kytdkl.bpqynq(63))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3411);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(61);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 60844)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 61954)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 57722), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            return kytbsn<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    /// <summary>
    /// Same pattern, with this stage's range bound read from kytdkl.bpqynq(3287).
    /// </summary>
    internal static class kytbsn<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3412);
            if (pointless_number < (ulong)kytdkl.bpqynq(3287))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(2919) < (ulong)kytdkl.bpqynq(9))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3413);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3414);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 59662)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 60995)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 63291), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            return kytbso<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    /// <summary>
    /// This stage's range bound is kytdkl.bpqynq(58).
    /// </summary>
    internal static class kytbso<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3415);
            if (pointless_number < (ulong)kytdkl.bpqynq(58))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(3416) < (ulong)kytdkl.bpqynq(81))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3417);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3418);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 59012)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 58803)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 62068), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            return kytbsp<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
    /// <summary>
    /// The last stage in this document; if none of the stages stops early, it hands the number,
    /// key, product, assembly and message to kytbsq.Loop.
    /// </summary>
    internal static class kytbsp<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number = pointless_number % (ulong)kytdkl.bpqynq(3419);
            if (pointless_number < (ulong)kytdkl.bpqynq(3420))
            {
                if (pointless_number % (ulong)kytdkl.bpqynq(3421) < (ulong)kytdkl.bpqynq(98))
                    pointless_number ^= (ulong)kytdkl.bpqynq(3422);

                ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3010);
                var sz1 = remainder.ToString(kytdko.bpqyoa("", 58118)).GetHashCode();
                if (string.Concat(sz1.ToString(), kytdko.bpqyoa("", 63691)).ToArray().Count() <
                    kytdkl.bpqynq(20))
                {
                    Message = string.Format(kytdko.bpqyoa("", 61788), pointless_number);
                    return kytdkl.bpqynq(3) != 0;
                }
            }

            // The result of kytbsq is returned unchanged through every earlier stage to
            // kytbsg.yinwfy.
            return kytbsq<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
}
