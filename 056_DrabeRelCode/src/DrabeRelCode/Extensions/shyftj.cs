/*
 * Decides a boolean for a key by passing a seed and the key through a chain of static generic
 * classes, all sharing the same T. Each link reduces the seed by a looked-up modulus and may
 * return early when a formatted remainder is short enough. Otherwise it forwards its changed seed
 * to the next link, so the order of the chain decides which seed each link sees. The first chain
 * runs from shyftj to shyftt, which mixes in the clock's millisecond, caches a match in a static
 * field, and otherwise hands the key to shyfwn. A second chain, entered through shyftu, also
 * threads text, an assembly and an out message: shyftv passes on to shyftw, while shyftx and
 * shyfty pass on to shyftz.
 */
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class shyftj<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Returns dpdmfl(3) != 0 when the reduced seed passes the length test below; otherwise the
        /// result is whatever shyftk returns for the changed seed and the same key.
        /// </summary>
        internal static bool ghkkvy(ulong seed, string key)
        {
            // Reducing modulo a looked-up constant bounds the seed before the comparisons below. A
            // zero divisor here, or in any later modulo, throws DivideByZeroException.
            seed %= (ulong)shyhmb.dpdmfl(3335);
            if ((decimal)seed < shyhmb.dpdmfl(327))
            {
                // The XOR runs only on this sub-branch. The altered seed is still forwarded at the
                // end when the early return does not fire.
                if (seed % (ulong)shyhmb.dpdmfl(177) < (ulong)shyhmb.dpdmfl(320))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3336);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3337);
                // Counting the characters of the array is just the length of the formatted
                // remainder plus the appended suffix. The early return fires when that length is
                // under the looked-up limit.
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 60437)) + shyhme.dpdmfv("", 59721))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            // The seed forwarded here is the reduced, possibly XORed value, not the caller's
            // original.
            return shyftk<T>.tokvqg(seed, key);
        }
    }

    internal static class shyftk<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same steps as ghkkvy with its own constants; a miss forwards to shyftl.
        /// </summary>
        internal static bool tokvqg(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3338);
            if ((decimal)seed < shyhmb.dpdmfl(156))
            {
                if (seed % (ulong)shyhmb.dpdmfl(308) < (ulong)shyhmb.dpdmfl(4))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3339);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3340);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 59071)) + shyhme.dpdmfv("", 60113))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftl<T>.ykbtws(seed, key);
        }
    }

    internal static class shyftl<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same pattern with its own modulus, threshold and XOR constant; a miss forwards to
        /// shyftm.
        /// </summary>
        internal static bool ykbtws(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3341);
            if ((decimal)seed < shyhmb.dpdmfl(97))
            {
                if (seed % (ulong)shyhmb.dpdmfl(2516) < (ulong)shyhmb.dpdmfl(242))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3342);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3343);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 61365)) + shyhme.dpdmfv("", 60825))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftm<T>.icltut(seed, key);
        }
    }

    internal static class shyftm<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same pattern again; a miss forwards to shyftn with the seed this link produced.
        /// </summary>
        internal static bool icltut(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3344);
            if ((decimal)seed < shyhmb.dpdmfl(38))
            {
                if (seed % (ulong)shyhmb.dpdmfl(33) < (ulong)shyhmb.dpdmfl(109))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3345);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3346);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 60938)) + shyhme.dpdmfv("", 61204))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftn<T>.ealqwj(seed, key);
        }
    }

    internal static class shyftn<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same pattern; a miss forwards to shyfto.
        /// </summary>
        internal static bool ealqwj(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3347);
            if ((decimal)seed < shyhmb.dpdmfl(221))
            {
                if (seed % (ulong)shyhmb.dpdmfl(2916) < (ulong)shyhmb.dpdmfl(4))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3348);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3349);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 58364)) + shyhme.dpdmfv("", 60631))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyfto<T>.vxvhrt(seed, key);
        }
    }

    internal static class shyfto<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same pattern; a miss forwards to shyftp.
        /// </summary>
        internal static bool vxvhrt(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3350);
            if ((decimal)seed < shyhmb.dpdmfl(174))
            {
                if (seed % (ulong)shyhmb.dpdmfl(2324) < (ulong)shyhmb.dpdmfl(10))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3351);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3352);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 60082)) + shyhme.dpdmfv("", 58117))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftp<T>.brcbtz(seed, key);
        }
    }

    internal static class shyftp<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same pattern; a miss forwards to shyftq.
        /// </summary>
        internal static bool brcbtz(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3353);
            if ((decimal)seed < shyhmb.dpdmfl(207))
            {
                if (seed % (ulong)shyhmb.dpdmfl(209) < (ulong)shyhmb.dpdmfl(2731))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3354);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3355);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 62511)) + shyhme.dpdmfv("", 58726))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftq<T>.nyhlvr(seed, key);
        }
    }

    internal static class shyftq<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same pattern; a miss forwards to shyftr.
        /// </summary>
        internal static bool nyhlvr(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3356);
            if ((decimal)seed < shyhmb.dpdmfl(121))
            {
                if (seed % (ulong)shyhmb.dpdmfl(3357) < (ulong)shyhmb.dpdmfl(1758))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3358);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3359);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 63147)) + shyhme.dpdmfv("", 63521))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftr<T>.orimnj(seed, key);
        }
    }

    internal static class shyftr<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same pattern; a miss forwards to shyfts.
        /// </summary>
        internal static bool orimnj(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(3360);
            if ((decimal)seed < shyhmb.dpdmfl(92))
            {
                if (seed % (ulong)shyhmb.dpdmfl(2876) < (ulong)shyhmb.dpdmfl(2497))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3361);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3362);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 60107)) + shyhme.dpdmfv("", 59159))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyfts<T>.nqnask(seed, key);
        }
    }

    internal static class shyfts<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Last reducing link of this chain; a miss hands over to shyftt, which no longer takes a
        /// modulus.
        /// </summary>
        internal static bool nqnask(ulong seed, string key)
        {
            seed %= (ulong)shyhmb.dpdmfl(898);
            if ((decimal)seed < shyhmb.dpdmfl(142))
            {
                if (seed % (ulong)shyhmb.dpdmfl(21) < (ulong)shyhmb.dpdmfl(2972))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3363);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3364);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(shyhme.dpdmfv("", 57709)) + shyhme.dpdmfv("", 59821))) < shyhmb.dpdmfl(20))
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftt<T>.ctotsd(seed, key);
        }
    }

    internal static class shyftt<T> where T : shyfrb, new()
    {
        /// <summary>
        /// A static field in a generic class, so each closed type T has its own flag. Nothing here
        /// resets it, so once it is true, later calls for that T skip the comparison.
        /// </summary>
        internal static bool matched;
        internal static bool ctotsd(ulong seed, string key)
        {
            // Adds the current millisecond (0 to 999), so a seed of 500 read at millisecond 250
            // becomes 750. In the default unchecked context the casts wrap rather than throw.
            seed = (ulong)((long)seed + System.DateTime.Now.Millisecond);

            // The text is the seed's default digits followed by a formatted part that carries key
            // and the seed's hash code.
            string text = seed.ToString() + string.Format(shyhme.dpdmfv("", 58787), key, seed.GetHashCode());
            if (!shyftt<T>.matched)
            {
                // This runs only while matched is false, so the assignment can only turn the flag
                // true. The comparison is against the seed rendered with a different format
                // pattern.
                shyftt<T>.matched = text == seed.ToString(shyhme.dpdmfv("", 58614));
            }

            if (!shyftt<T>.matched)
            {
                // Without a cached match, the decision goes to shyfwn<T>.mqauiw with only the key;
                // the seed is dropped at this point.
                return shyfwn<T>.mqauiw(key);
            }

            // With a match, the result is dpdmfl(2) != 0, and key is not consulted.
            return shyhmb.dpdmfl(2) != 0;
        }
    }

    internal static class shyftu<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Entry point of the second chain. It starts from a looked-up seed rather than a caller
        /// value and passes key, text and assembly to shyftv. On any exception, it joins the
        /// current message, a looked-up separator and the exception text, trims them, and passes
        /// the result to LicensingException.Throw. The plain Exception thrown afterwards covers the
        /// case where that call returns.
        /// </summary>
        public static bool obtyjd(string key, string text, System.Reflection.Assembly assembly, out string message)
        {
            // Setting message to empty first means it holds a value on every path. Out writes go
            // straight to the caller's variable, so a message a link wrote before throwing is
            // still present in the catch.
            message = ""; try { return shyftv<T>.cftios(
                (ulong)shyhmb.dpdmfl(3365), key, text,
                assembly, out message);

            }
            catch (System.Exception exc) { IronSoftware.Licenses.Exceptions.LicensingException.Throw((message + shyhme.dpdmfv("", 60619) + exc.Message).Trim()); throw new System.Exception(shyhme.dpdmfv("", 57457)); }
        }
    }

    internal static class shyftv<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Works like the first chain's links but also threads text, assembly and message through.
        /// An early return sets message from a looked-up format and the reduced seed; otherwise the
        /// next link assigns it.
        /// </summary>
        internal static bool cftios(ulong seed, string key, string text,
            System.Reflection.Assembly assembly, out string message)
        {
            seed %= (ulong)shyhmb.dpdmfl(3366);
            if (seed < (ulong)shyhmb.dpdmfl(3367))
            {
                if (seed % (ulong)shyhmb.dpdmfl(3368) < (ulong)shyhmb.dpdmfl(73))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3369);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3370);
                // The length test here is applied to the string hash code of the formatted
                // remainder, not to the remainder itself.
                int hash = remainder.ToString(shyhme.dpdmfv("", 58932)).GetHashCode();

                // A negative hash keeps its minus sign, so -123456789 renders as 10 characters
                // before the suffix is added. Where string hashing is randomized per process, this
                // length, and so the early return, can differ between runs.
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 62028))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 61599), seed);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            // On a miss, the reduced seed and all other arguments pass to shyftw<T>.iraqyo, which
            // must assign message.
            return shyftw<T>.iraqyo(seed, key, text, assembly, out message);
        }
    }

    internal static class shyftx<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same shape as cftios with its own constants; a miss forwards to shyfty.
        /// </summary>
        internal static bool aeswgi(ulong seed, string key, string text,
            System.Reflection.Assembly assembly, out string message)
        {
            seed %= (ulong)shyhmb.dpdmfl(3373);
            if (seed < (ulong)shyhmb.dpdmfl(3374))
            {
                if (seed % (ulong)shyhmb.dpdmfl(2922) < (ulong)shyhmb.dpdmfl(9))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3375);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3376);
                int hash = remainder.ToString(shyhme.dpdmfv("", 58185)).GetHashCode();

                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 62143))) < shyhmb.dpdmfl(20))
                {
                    // The seed formatted here is the reduced value, possibly XORed, not the one
                    // the caller passed.
                    message = string.Format(shyhme.dpdmfv("", 61468), seed);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyfty<T>.yqukdc(seed, key, text, assembly, out message);
        }
    }

    internal static class shyfty<T> where T : shyfrb, new()
    {
        /// <summary>
        /// Same shape again; a miss forwards the reduced seed, key, text, assembly and message to
        /// shyftz&lt;T&gt;.fhoiyl.
        /// </summary>
        internal static bool yqukdc(ulong seed, string key, string text,
            System.Reflection.Assembly assembly, out string message)
        {
            seed %= (ulong)shyhmb.dpdmfl(3377);
            if (seed < (ulong)shyhmb.dpdmfl(3378))
            {
                if (seed % (ulong)shyhmb.dpdmfl(2042) < (ulong)shyhmb.dpdmfl(10))
                {
                    seed ^= (ulong)shyhmb.dpdmfl(3379);
                }

                ulong remainder = seed % (ulong)shyhmb.dpdmfl(3380);
                int hash = remainder.ToString(shyhme.dpdmfv("", 58309)).GetHashCode();

                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 61212))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 59983), seed);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }

            return shyftz<T>.fhoiyl(seed, key, text, assembly, out message);
        }
    }

}
