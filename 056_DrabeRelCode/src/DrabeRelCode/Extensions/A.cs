/*
 * Chains static generic gate classes that each take a ulong seed, reduce it by modulo, sometimes
 * XOR it with a pooled constant, and then either return early or hand the altered seed to the next
 * gate, so each outcome depends on every step before it. LicenseKeyGate.Validate starts the
 * ModulusGate chain at ModulusGate01 and turns any exception into a licensing exception. HashGateA
 * and HashGateC take the same kind of step but also pass key, product and assembly along and set
 * an out message. HashGateC leads into SessionGate, which builds a string from the seed, key and
 * product, keeps a per-type Verified flag and, once that flag is set, hands off to KeyValidator.
 * Every number and text comes from ConstantPool or StringPool by index, so the gates' behaviour
 * follows from those pool entries.
 */
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class HashGateA<T>
        where T : LicenseSubject, new()
    {
        /// <summary>
        /// Reduces the seed first so every later comparison works on the remainder. A remainder at
        /// or above the threshold skips the local test and goes straight to HashGateB with the
        /// reduced value.
        /// </summary>
        internal static bool Check(ulong seed, string key, string product, Assembly assembly, out string message)
        {
            seed %= (ulong)ConstantPool.Get(3515);
            if (seed >= (ulong)ConstantPool.Get(3516))
            {
                return HashGateB<T>.Check(seed, key, product, assembly, out message);
            }
            // The XOR happens only when the remainder of a second modulus falls below a bound, so
            // the seed passed on can differ from the reduced one.
            if (seed % (ulong)ConstantPool.Get(3517) < (ulong)ConstantPool.Get(29))
            {
                seed ^= (ulong)ConstantPool.Get(3518);
            }
            ulong k = seed % (ulong)ConstantPool.Get(235);
            // The text of k goes through string.GetHashCode, and the resulting int is written in
            // decimal, which takes 1 to 11 characters, counting a minus sign for negative values.
            int hash = k.ToString(StringPool.Get("", 61089)).GetHashCode();
            // Only this length test can end the gate early. In that case message is formatted with
            // the current seed and the result is whatever ConstantPool.Get(3) != 0 yields.
            if (string.Concat(hash.ToString(), StringPool.Get("", 62462)).Length < ConstantPool.Get(20))
            {
                message = string.Format(StringPool.Get("", 61162), seed);
                return ConstantPool.Get(3) != 0;
            }
            // The possibly XORed seed travels on rather than the caller's value, so HashGateB sees
            // the effect of every step here.
            return HashGateB<T>.Check(seed, key, product, assembly, out message);
        }
    }

    internal static class HashGateC<T>
        where T : LicenseSubject, new()
    {
        /// <summary>
        /// Follows the same steps as HashGateA with its own pool indices, but its next gate is
        /// SessionGate, both on the early-forward path and at the end.
        /// </summary>
        internal static bool Check(ulong seed, string key, string product, Assembly assembly, out string message)
        {
            seed %= (ulong)ConstantPool.Get(3533);
            if (seed >= (ulong)ConstantPool.Get(3534))
            {
                return SessionGate<T>.Check(seed, key, product, assembly, out message);
            }
            if (seed % (ulong)ConstantPool.Get(1629) < (ulong)ConstantPool.Get(56))
            {
                seed ^= (ulong)ConstantPool.Get(3535);
            }
            ulong k = seed % (ulong)ConstantPool.Get(3536);
            int hash = k.ToString(StringPool.Get("", 59941)).GetHashCode();
            if (string.Concat(hash.ToString(), StringPool.Get("", 62162)).Length < ConstantPool.Get(20))
            {
                message = string.Format(StringPool.Get("", 57540), seed);
                return ConstantPool.Get(3) != 0;
            }
            return SessionGate<T>.Check(seed, key, product, assembly, out message);
        }
    }

    internal static class SessionGate<T>
        where T : LicenseSubject, new()
    {
        /// <summary>
        /// Static per closed generic type, so each T keeps its own flag for the process. The code
        /// here only ever assigns it, and once it is true the comparison below is skipped on later
        /// calls.
        /// </summary>
        internal static bool Verified;
        internal static bool Check(ulong seed, string key, string product, Assembly assembly, out string message)
        {
            // DateTime.Now.Millisecond is 0 to 999, so the same seed yields a different value
            // depending on when the call happens. The sum is converted back to ulong and reused
            // for both strings below.
            long d = (long)seed + DateTime.Now.Millisecond;
            seed = (ulong)d;
            // The array length and every slot index come from the pool. An index at or beyond the
            // length throws IndexOutOfRangeException, and any slot left unset stays null, which
            // string.Concat treats as empty.
            string[] e = new string[ConstantPool.Get(29)];
            e[ConstantPool.Get(3)] = seed.ToString();
            e[ConstantPool.Get(2)] = StringPool.Get("", 58321);
            e[ConstantPool.Get(9)] = key;
            e[ConstantPool.Get(20)] = product;
            e[ConstantPool.Get(10)] = StringPool.Get("", 62933);
            string f = string.Concat(e);
            
            var h = f;
            // Because the comparison is skipped when the flag is already set, a single match sends
            // every later call for this T on to KeyValidator.
            if (!SessionGate<T>.Verified)
                SessionGate<T>.Verified = h == seed.ToString(StringPool.Get("", 58526));
            // On a mismatch the message is the product name followed by a pooled suffix, and the
            // result is ConstantPool.Get(2) != 0.
            if (!SessionGate<T>.Verified)
            {
                message = product + StringPool.Get("", 61637);
                return ConstantPool.Get(2) != 0;
            }
            // Reached only with the flag set. KeyValidator decides the result and fills message.
            return KeyValidator<T>.Validate(key, product, assembly, out message);
        }
    }

    internal static class LicenseKeyGate<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Starts the modulus chain from a pooled seed and passes only the key. The returned bool
        /// is the first early result that any gate in the chain yields.
        /// </summary>
        public static bool Validate(string key, string product, Assembly assembly)
        {
            try
            {
                return ModulusGate01<T>.Check((ulong)ConstantPool.Get(3537), key);
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                // A null exception message becomes the empty string and any other message is
                // trimmed before it goes to LicensingException.Throw.
                if (message == null ? false : true)
                {
                    message = message.Trim();
                }
                else
                {
                    message = "";
                }
                IronSoftware.Licenses.Exceptions.LicensingException.Throw(message);
            }
            // Reached only when LicensingException.Throw returns instead of throwing, since the
            // try block always either returns or throws.
            throw new Exception(StringPool.Get("", 59218));
        }
    }

    internal static class ModulusGate01<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Keeps the remainder, then tests it against a bound through decimal, which holds any
        /// ulong exactly, so the comparison loses no precision. Remainders at or above the bound
        /// skip the XOR and the length test and go straight to the next gate.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3538);
            if ((decimal)seed < new decimal(ConstantPool.Get(191)))
            {
                if (seed % (ulong)ConstantPool.Get(18) < (ulong)ConstantPool.Get(74))
                {
                    seed ^= (ulong)ConstantPool.Get(3539);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3540);
                // j is formatted with a pooled format string and followed by a pooled suffix. Only
                // when that text is shorter than ConstantPool.Get(20) does the chain stop,
                // returning ConstantPool.Get(3) != 0.
                if (string.Concat(j.ToString(StringPool.Get("", 62616)), StringPool.Get("", 59214)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            // The reduced and possibly XORed seed goes on, so reordering or removing a gate
            // changes what every later gate receives.
            return ModulusGate02<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate02<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Follows the same pattern as ModulusGate01 with its own divisor, bound, XOR value and
        /// format, and forwards to ModulusGate03.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3541);
            if ((decimal)seed < new decimal(ConstantPool.Get(327)))
            {
                if (seed % (ulong)ConstantPool.Get(2657) < (ulong)ConstantPool.Get(207))
                {
                    seed ^= (ulong)ConstantPool.Get(3542);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3543);
                if (string.Concat(j.ToString(StringPool.Get("", 58701)), StringPool.Get("", 59150)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate03<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate03<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Follows the same pattern with its own pool entries. Its remainder arrives already
        /// reduced by the two earlier gates, and it forwards to ModulusGate04.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3544);
            if ((decimal)seed < new decimal(ConstantPool.Get(172)))
            {
                if (seed % (ulong)ConstantPool.Get(42) < (ulong)ConstantPool.Get(285))
                {
                    seed ^= (ulong)ConstantPool.Get(3545);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3546);
                if (string.Concat(j.ToString(StringPool.Get("", 60461)), StringPool.Get("", 58994)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate04<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate04<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Follows the same pattern with its own divisor, bound and XOR indices, and forwards to
        /// ModulusGate05.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3547);
            if ((decimal)seed < new decimal(ConstantPool.Get(95)))
            {
                if (seed % (ulong)ConstantPool.Get(2825) < (ulong)ConstantPool.Get(203))
                {
                    seed ^= (ulong)ConstantPool.Get(3548);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3549);
                if (string.Concat(j.ToString(StringPool.Get("", 60341)), StringPool.Get("", 60383)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate05<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate05<T>
    where T : LicenseSubject, new()
    {
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3550);
            // Uses the same bound index, 327, as ModulusGate02, so both gates compare against the
            // same pooled limit.
            if ((decimal)seed < new decimal(ConstantPool.Get(327)))
            {
                if (seed % (ulong)ConstantPool.Get(76) < (ulong)ConstantPool.Get(82))
                {
                    seed ^= (ulong)ConstantPool.Get(3551);
                }
                // The final divisor index here, 2544, lies outside the run of indices the
                // neighbouring gates use, so a change to that pool entry also affects this gate.
                ulong j = seed % (ulong)ConstantPool.Get(2544);
                if (string.Concat(j.ToString(StringPool.Get("", 61910)), StringPool.Get("", 58115)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate06<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate06<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Follows the same pattern with its own pool entries, and forwards to ModulusGate07.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3552);
            if ((decimal)seed < new decimal(ConstantPool.Get(34)))
            {
                if (seed % (ulong)ConstantPool.Get(75) < (ulong)ConstantPool.Get(41))
                {
                    seed ^= (ulong)ConstantPool.Get(3553);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3554);
                if (string.Concat(j.ToString(StringPool.Get("", 61195)), StringPool.Get("", 63097)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate07<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate07<T>
    where T : LicenseSubject, new()
    {
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3555);
            if ((decimal)seed < new decimal(ConstantPool.Get(82)))
            {
                if (seed % (ulong)ConstantPool.Get(3332) < (ulong)ConstantPool.Get(192))
                {
                    // The XOR operand index here, 706, lies outside the run of indices the
                    // neighbouring gates use, so a change to that pool entry also affects this
                    // gate.
                    seed ^= (ulong)ConstantPool.Get(706);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3556);
                if (string.Concat(j.ToString(StringPool.Get("", 59058)), StringPool.Get("", 57746)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate08<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate08<T>
    where T : LicenseSubject, new()
    {
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3557);
            // Shares the bound index 1565 with ModulusGate10, so changing that pool entry moves
            // the limit in both gates.
            if ((decimal)seed < new decimal(ConstantPool.Get(1565)))
            {
                if (seed % (ulong)ConstantPool.Get(180) < (ulong)ConstantPool.Get(306))
                {
                    seed ^= (ulong)ConstantPool.Get(3558);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3559);
                if (string.Concat(j.ToString(StringPool.Get("", 62117)), StringPool.Get("", 62335)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate09<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate09<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Follows the same pattern with its own pool entries, and forwards to ModulusGate10.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3560);
            if ((decimal)seed < new decimal(ConstantPool.Get(205)))
            {
                if (seed % (ulong)ConstantPool.Get(280) < (ulong)ConstantPool.Get(2874))
                {
                    seed ^= (ulong)ConstantPool.Get(3561);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3562);
                if (string.Concat(j.ToString(StringPool.Get("", 60233)), StringPool.Get("", 61013)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate10<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate10<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// Follows the same pattern, compares against the same bound index as ModulusGate08, and
        /// forwards to ModulusGate11.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3563);
            if ((decimal)seed < new decimal(ConstantPool.Get(1565)))
            {
                if (seed % (ulong)ConstantPool.Get(230) < (ulong)ConstantPool.Get(193))
                {
                    seed ^= (ulong)ConstantPool.Get(3564);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3565);
                if (string.Concat(j.ToString(StringPool.Get("", 60035)), StringPool.Get("", 62963)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate11<T>.Check(seed, key);
        }
    }

    internal static class ModulusGate11<T>
    where T : LicenseSubject, new()
    {
        /// <summary>
        /// The last gate in this file follows the same steps with its own pool entries and hands
        /// its seed and key to ModulusGate12.
        /// </summary>
        internal static bool Check(ulong seed, string key)
        {
            seed = seed % (ulong)ConstantPool.Get(3566);
            if ((decimal)seed < new decimal(ConstantPool.Get(194)))
            {
                if (seed % (ulong)ConstantPool.Get(55) < (ulong)ConstantPool.Get(2729))
                {
                    seed ^= (ulong)ConstantPool.Get(3567);
                }
                ulong j = seed % (ulong)ConstantPool.Get(3568);
                if (string.Concat(j.ToString(StringPool.Get("", 59349)), StringPool.Get("", 61778)).Length < ConstantPool.Get(20))
                {
                    return ConstantPool.Get(3) != 0;
                }
            }
            return ModulusGate12<T>.Check(seed, key);
        }
    }

}
