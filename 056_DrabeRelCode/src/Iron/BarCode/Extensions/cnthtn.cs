/*
 * Runs two separate relays of static steps that pass a ulong seed, a license key and a cnthrf
 * context from class to class. All numbers come from cntiik.hvdwhi and all strings from
 * cntiij.hvdwhf, looked up by index. The void relay starts at cnthzq.auxats and passes through six
 * reducing steps. It then reaches cnthzw.ewaeuo, which either returns because of a process-wide
 * latch or hands the key and context to cntiaw.xguled. The bool relay starts at cnthzx.wwwrvz and
 * runs twenty-two steps of the same pattern without hashing; its answer comes from the first step
 * that stops early or from cntiau.xuxipw.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First step of the void relay; it holds no state and only forwards to cnthzr.
    /// </summary>
    internal static class cnthzq
    {
        /// <summary>
        /// Every void step keeps the same order: reduce the seed by a modulus, then compare it with
        /// a threshold. A seed below the threshold may be XORed and then tested; if the test fails,
        /// the step returns. A seed at or above the threshold goes straight to the next step.
        /// Returning early ends the whole relay for that call, so no later step and no call to
        /// cntiaw.xguled happens.
        /// </summary>
        internal static void auxats(ulong seed, string licenseKey, cnthrf context)
        {
            // The looked-up int is widened through long, so a negative value would sign-extend;
            // for example, -1 becomes 18446744073709551615. A zero modulus throws
            // DivideByZeroException, and nothing in the void relay catches it, so it reaches the
            // caller of auxats.
            seed %= (ulong)(long)cntiik.hvdwhi(977);
            // After the modulus the seed is smaller than that modulus, so this threshold alone
            // decides which seeds enter the test block.
            if ((ulong)seed < (ulong)(long)cntiik.hvdwhi(978))
            {
                // The XOR runs only when the seed's remainder by a second divisor is under a third
                // value. The changed seed is what the later steps receive, not just what the probe
                // uses.
                if (seed % (ulong)(long)cntiik.hvdwhi(110) < (ulong)(long)cntiik.hvdwhi(71))
                {
                    seed ^= (ulong)cntiik.hvdwhi(979);
                }
                // The remainder is formatted with a looked-up format string and then hashed.
                // String hash codes are not guaranteed stable across processes, so whether this
                // step returns need not repeat from run to run for the same seed.
                int probe = (seed % (ulong)(long)cntiik.hvdwhi(980)).ToString(cntiij.hvdwhf(54142)).GetHashCode();
                // Counting the chars of the array equals the string's length. An int in decimal
                // takes 1 to 11 chars; for example, -123 gives "-123", which has 4. The appended
                // text adds a fixed length, so the outcome depends only on the hash's digit count
                // and sign.
                if (Enumerable.Count(Enumerable.ToArray<char>(probe.ToString() + cntiij.hvdwhf(54082))) < cntiik.hvdwhi(4))
                {
                    // The return is silent: the caller learns nothing about the steps that were
                    // skipped.
                    return;
                }
            }
            // The seed goes on in its reduced and possibly XORed form, while the key and context
            // pass through untouched.
            cnthzr.qjhuhm(seed, licenseKey, context);
        }
    }

    /// <summary>
    /// Second void step; it follows the same order as cnthzq.auxats but uses its own lookup
    /// indices.
    /// </summary>
    internal static class cnthzr
    {
        internal static void qjhuhm(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(981);
            if ((ulong)seed < (ulong)(long)cntiik.hvdwhi(982))
            {
                // This gate compares against cntiik.hvdwhi(71), the same index the first step
                // uses, though the divisor on the left differs.
                if (seed % (ulong)(long)cntiik.hvdwhi(983) < (ulong)(long)cntiik.hvdwhi(71))
                {
                    seed ^= (ulong)cntiik.hvdwhi(984);
                }
                int probe = (seed % (ulong)(long)cntiik.hvdwhi(712)).ToString(cntiij.hvdwhf(54108)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray<char>(probe.ToString() + cntiij.hvdwhf(54048))) < cntiik.hvdwhi(4))
                {
                    return;
                }
            }
            // Forwards to the third step with the seed as it now stands.
            cnthzs.abcpsg(seed, licenseKey, context);
        }
    }

    /// <summary>
    /// Third void step, with the same shape as the two before it.
    /// </summary>
    internal static class cnthzs
    {
        internal static void abcpsg(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(985);
            if ((ulong)seed < (ulong)(long)cntiik.hvdwhi(986))
            {
                // Here the XOR gate compares against cntiik.hvdwhi(2).
                if (seed % (ulong)(long)cntiik.hvdwhi(987) < (ulong)(long)cntiik.hvdwhi(2))
                {
                    seed ^= (ulong)cntiik.hvdwhi(988);
                }
                int probe = (seed % (ulong)(long)cntiik.hvdwhi(989)).ToString(cntiij.hvdwhf(54074)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray<char>(probe.ToString() + cntiij.hvdwhf(54078))) < cntiik.hvdwhi(4))
                {
                    return;
                }
            }
            // Forwards to the fourth step.
            cnthzt.hagqst(seed, licenseKey, context);
        }
    }

    /// <summary>
    /// Fourth void step, with the same order of modulus, gate, XOR and length test.
    /// </summary>
    internal static class cnthzt
    {
        internal static void hagqst(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(990);
            if ((ulong)seed < (ulong)(long)cntiik.hvdwhi(991))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(548) < (ulong)(long)cntiik.hvdwhi(10))
                {
                    seed ^= (ulong)cntiik.hvdwhi(992);
                }
                // The divisor here comes from cntiik.hvdwhi(363); each step picks its own divisor,
                // so probes from different steps use different ranges.
                int probe = (seed % (ulong)(long)cntiik.hvdwhi(363)).ToString(cntiij.hvdwhf(54040)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray<char>(probe.ToString() + cntiij.hvdwhf(54044))) < cntiik.hvdwhi(4))
                {
                    return;
                }
            }
            // Forwards to the fifth step.
            cnthzu.awpgqd(seed, licenseKey, context);
        }
    }

    /// <summary>
    /// Fifth void step; its XOR gate shares the index cntiik.hvdwhi(56) with the sixth step.
    /// </summary>
    internal static class cnthzu
    {
        internal static void awpgqd(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(993);
            if ((ulong)seed < (ulong)(long)cntiik.hvdwhi(994))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(8) < (ulong)(long)cntiik.hvdwhi(56))
                {
                    seed ^= (ulong)cntiik.hvdwhi(995);
                }
                // The hash is again taken of the formatted remainder and not of the seed itself,
                // so the XOR above only affects it through the remainder.
                int probe = (seed % (ulong)(long)cntiik.hvdwhi(996)).ToString(cntiij.hvdwhf(54262)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray<char>(probe.ToString() + cntiij.hvdwhf(54266))) < cntiik.hvdwhi(4))
                {
                    return;
                }
            }
            // Forwards to the sixth step.
            cnthzv.uqdkbm(seed, licenseKey, context);
        }
    }

    /// <summary>
    /// Sixth and last reducing step of the void relay.
    /// </summary>
    internal static class cnthzv
    {
        internal static void uqdkbm(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(997);
            if ((ulong)seed < (ulong)(long)cntiik.hvdwhi(998))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(674) < (ulong)(long)cntiik.hvdwhi(56))
                {
                    seed ^= (ulong)cntiik.hvdwhi(999);
                }
                int probe = (seed % (ulong)(long)cntiik.hvdwhi(1000)).ToString(cntiij.hvdwhf(54228)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray<char>(probe.ToString() + cntiij.hvdwhf(54232))) < cntiik.hvdwhi(4))
                {
                    return;
                }
            }
            // Hands off to cnthzw.ewaeuo, the one step of this relay that reads the license key.
            cnthzw.ewaeuo(seed, licenseKey, context);
        }
    }

    /// <summary>
    /// Final void step; its one field is shared by every call in the process.
    /// </summary>
    internal static class cnthzw
    {
        /// <summary>
        /// The latch starts false. It is written only while it is false and nothing in these
        /// classes clears it, so once true it stays true, and every later ewaeuo call returns
        /// before reaching cntiaw.xguled.
        /// </summary>
        internal static bool ssuxyv;

        internal static void ewaeuo(ulong seed, string licenseKey, cnthrf context)
        {
            // Adds the current millisecond, 0 to 999, so the probe varies with the clock. For
            // example, seed 41 read at 250 ms becomes 291.
            seed += (ulong)DateTime.Now.Millisecond;
            // String concatenation treats a null license key as empty, so a null key does not
            // throw here.
            string probe = seed.ToString() + cntiij.hvdwhf(54195) + licenseKey + cntiij.hvdwhf(54199);
            if (!ssuxyv)
            {
                // The latch turns true only if this probe equals the seed formatted with another
                // looked-up format string. The string == operator compares the text ordinally.
                ssuxyv = probe == seed.ToString(cntiij.hvdwhf(54163));
            }
            // The latch is checked after the assignment, so a probe that sets it on this call also
            // stops this call.
            if (ssuxyv)
            {
                return;
            }
            // Runs only while the latch is false. From here on the seed is no longer passed, only
            // the key and the context.
            cntiaw.xguled(licenseKey, context);
        }
    }

    /// <summary>
    /// Public entry point of the bool relay.
    /// </summary>
    internal static class cnthzx
    {
        /// <summary>
        /// Seeds the relay from cntiik.hvdwhi(1001) and returns its final bool. Any exception along
        /// the way, including a DivideByZeroException from a zero modulus, becomes a
        /// LicensingException.
        /// </summary>
        public static bool wwwrvz(string licenseKey, cnthrf context)
        {
            try
            {
                ulong seed = (ulong)cntiik.hvdwhi(1001);
                return cnthzy.elbvgp(seed, licenseKey, context);
            }
            catch (Exception ex)
            {
                // Only the message survives: the original exception is not attached as the inner
                // exception, a null message becomes empty, and surrounding whitespace is trimmed.
                // A LicensingException thrown deeper in the relay is wrapped again with the same
                // context.
                throw new global::IronSoftware.Exceptions.LicensingException(context, (ex.Message ?? "").Trim());
            }
        }
    }

    internal static class cnthzy
    {
        /// <summary>
        /// First bool step. It keeps the void steps' order, but the gate goes through decimal and
        /// the probe is the formatted remainder itself rather than a hash.
        /// </summary>
        internal static bool elbvgp(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1002);
            // Comparing as decimal avoids sign and overflow issues between a ulong and an int. If
            // the threshold were negative, no seed would enter the block.
            if ((decimal)seed < new decimal(cntiik.hvdwhi(583)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(560) < (ulong)(long)cntiik.hvdwhi(621))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1003);
                }
                // The probe's length depends only on the looked-up format. For example, under a
                // plain decimal format 7 gives "7" and 1234 gives "1234", one char per digit.
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1004)).ToString(cntiij.hvdwhf(54167));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53867))) < cntiik.hvdwhi(4))
                {
                    // The early result is cntiik.hvdwhi(1) != 0, so its value rests on that
                    // lookup. It passes unchanged back through every earlier step to wwwrvz.
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            // Otherwise this step's result is the next step's result; each bool step ends by
            // returning its successor's answer.
            return cnthzz.erfrjm(seed, licenseKey, context);
        }
    }

    internal static class cnthzz
    {
        /// <summary>
        /// Returns the early value if its length test stops the relay, else the result of
        /// cntiaa.wmmdfn.
        /// </summary>
        internal static bool erfrjm(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1005);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(1006)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(552) < (ulong)(long)cntiik.hvdwhi(189))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1007);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1008)).ToString(cntiij.hvdwhf(53886));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53842))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiaa.wmmdfn(seed, licenseKey, context);
        }
    }

    internal static class cntiaa
    {
        /// <summary>
        /// Returns the early value or the result of cntiab.ukepnu. The seed it passes on has
        /// already been reduced by three moduli.
        /// </summary>
        internal static bool wmmdfn(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1009);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(104)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(869) < (ulong)(long)cntiik.hvdwhi(807))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1010);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1011)).ToString(cntiij.hvdwhf(53801));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53821))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiab.ukepnu(seed, licenseKey, context);
        }
    }

    internal static class cntiab
    {
        /// <summary>
        /// Same pattern; on a full pass it returns cntiac.unomob's result.
        /// </summary>
        internal static bool ukepnu(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1012);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(84)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(1013) < (ulong)(long)cntiik.hvdwhi(80))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1014);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1015)).ToString(cntiij.hvdwhf(53776));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53991))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiac.unomob(seed, licenseKey, context);
        }
    }

    internal static class cntiac
    {
        internal static bool unomob(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1016);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(135)))
            {
                // The XOR gate here compares with cntiik.hvdwhi(1017), the index that
                // cntiah.jepirn uses as its divisor.
                if (seed % (ulong)(long)cntiik.hvdwhi(28) < (ulong)(long)cntiik.hvdwhi(1017))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1018);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1019)).ToString(cntiij.hvdwhf(53962));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53966))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiad.myhrac(seed, licenseKey, context);
        }
    }

    internal static class cntiad
    {
        /// <summary>
        /// Returns the early value or cntiae.pgsxyt's result.
        /// </summary>
        internal static bool myhrac(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1020);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(78)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(544) < (ulong)(long)cntiik.hvdwhi(74))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1021);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1022)).ToString(cntiij.hvdwhf(53927));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53929))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiae.pgsxyt(seed, licenseKey, context);
        }
    }

    internal static class cntiae
    {
        /// <summary>
        /// Same pattern; its XOR gate compares against cntiik.hvdwhi(573).
        /// </summary>
        internal static bool pgsxyt(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1023);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(41)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(122) < (ulong)(long)cntiik.hvdwhi(573))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1024);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1025)).ToString(cntiij.hvdwhf(54608));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54583))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiaf.shtwif(seed, licenseKey, context);
        }
    }

    internal static class cntiaf
    {
        /// <summary>
        /// Returns the early value or cntiag.lsixtk's result.
        /// </summary>
        internal static bool shtwif(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1026);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(118)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(77) < (ulong)(long)cntiik.hvdwhi(467))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1027);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1028)).ToString(cntiij.hvdwhf(54768));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54770))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiag.lsixtk(seed, licenseKey, context);
        }
    }

    internal static class cntiag
    {
        internal static bool lsixtk(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1029);
            // The threshold index 560 is also the divisor index in cnthzy and the threshold index
            // in cntiat, so these steps share one looked-up number in different roles.
            if ((decimal)seed < new decimal(cntiik.hvdwhi(560)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(13) < (ulong)(long)cntiik.hvdwhi(55))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1030);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1031)).ToString(cntiij.hvdwhf(54727));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54729))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiah.jepirn(seed, licenseKey, context);
        }
    }

    internal static class cntiah
    {
        /// <summary>
        /// Returns the early value or cntiai.tobpeq's result.
        /// </summary>
        internal static bool jepirn(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1032);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(67)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(1017) < (ulong)(long)cntiik.hvdwhi(635))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1033);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1034)).ToString(cntiij.hvdwhf(53417));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53424))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiai.tobpeq(seed, licenseKey, context);
        }
    }

    internal static class cntiai
    {
        /// <summary>
        /// Same pattern; on a full pass it hands on to cntiaj.kmwlku.
        /// </summary>
        internal static bool tobpeq(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1035);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(101)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(63) < (ulong)(long)cntiik.hvdwhi(1036))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1037);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1038)).ToString(cntiij.hvdwhf(53380));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53391))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiaj.kmwlku(seed, licenseKey, context);
        }
    }

    internal static class cntiaj
    {
        internal static bool kmwlku(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1039);
            // Its threshold index 1040 reappears as the divisor in cntial.fgqiiu's XOR gate.
            if ((decimal)seed < new decimal(cntiik.hvdwhi(1040)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(1041) < (ulong)(long)cntiik.hvdwhi(574))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1042);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1043)).ToString(cntiij.hvdwhf(54115));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54125))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiak.ucbdql(seed, licenseKey, context);
        }
    }

    internal static class cntiak
    {
        internal static bool ucbdql(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1044);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(62)))
            {
                // This gate compares with cntiik.hvdwhi(1045), the same value that cntiaq.lxvwjb's
                // gate uses.
                if (seed % (ulong)(long)cntiik.hvdwhi(127) < (ulong)(long)cntiik.hvdwhi(1045))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1046);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1047)).ToString(cntiij.hvdwhf(54080));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54091))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntial.fgqiiu(seed, licenseKey, context);
        }
    }

    internal static class cntial
    {
        /// <summary>
        /// Returns the early value or cntiam.oiaqui's result.
        /// </summary>
        internal static bool fgqiiu(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1048);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(125)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(1040) < (ulong)(long)cntiik.hvdwhi(21))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1049);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1050)).ToString(cntiij.hvdwhf(54110));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54057))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiam.oiaqui(seed, licenseKey, context);
        }
    }

    internal static class cntiam
    {
        /// <summary>
        /// Same pattern; on a full pass it returns cntian.rafpfe's result.
        /// </summary>
        internal static bool oiaqui(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1051);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(22)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(37) < (ulong)(long)cntiik.hvdwhi(1052))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1053);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1054)).ToString(cntiij.hvdwhf(54076));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54023))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntian.rafpfe(seed, licenseKey, context);
        }
    }

    internal static class cntian
    {
        /// <summary>
        /// Returns the early value or cntiao.ikfdut's result.
        /// </summary>
        internal static bool rafpfe(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1055);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(7)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(44) < (ulong)(long)cntiik.hvdwhi(89))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1056);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1057)).ToString(cntiij.hvdwhf(54042));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54245))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiao.ikfdut(seed, licenseKey, context);
        }
    }

    internal static class cntiao
    {
        internal static bool ikfdut(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1058);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(1059)))
            {
                // The index 1060 in this gate is also the divisor index in cntiat.iammml's gate.
                if (seed % (ulong)(long)cntiik.hvdwhi(1060) < (ulong)(long)cntiik.hvdwhi(1061))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1062);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1063)).ToString(cntiij.hvdwhf(54264));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54211))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiap.kmieqo(seed, licenseKey, context);
        }
    }

    internal static class cntiap
    {
        /// <summary>
        /// Returns the early value or cntiaq.lxvwjb's result.
        /// </summary>
        internal static bool kmieqo(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1064);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(40)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(1065) < (ulong)(long)cntiik.hvdwhi(564))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1066);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1067)).ToString(cntiij.hvdwhf(54230));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54177))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiaq.lxvwjb(seed, licenseKey, context);
        }
    }

    internal static class cntiaq
    {
        /// <summary>
        /// Same pattern; on a full pass it returns cntiar.eaoqcr's result.
        /// </summary>
        internal static bool lxvwjb(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1068);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(931)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(41) < (ulong)(long)cntiik.hvdwhi(1045))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1069);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1070)).ToString(cntiij.hvdwhf(54197));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54206))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiar.eaoqcr(seed, licenseKey, context);
        }
    }

    internal static class cntiar
    {
        /// <summary>
        /// Returns the early value or cntias.abanjg's result.
        /// </summary>
        internal static bool eaoqcr(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1071);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(96)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(86) < (ulong)(long)cntiik.hvdwhi(33))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1072);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1073)).ToString(cntiij.hvdwhf(54165));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(54169))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntias.abanjg(seed, licenseKey, context);
        }
    }

    internal static class cntias
    {
        /// <summary>
        /// Same pattern; on a full pass it returns cntiat.iammml's result.
        /// </summary>
        internal static bool abanjg(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1074);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(204)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(1075) < (ulong)(long)cntiik.hvdwhi(1076))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1077);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1078)).ToString(cntiij.hvdwhf(53884));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53824))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            return cntiat.iammml(seed, licenseKey, context);
        }
    }

    internal static class cntiat
    {
        /// <summary>
        /// Last bool step in this chain. Any seed that gets past its test is passed with the key
        /// and context to cntiau.xuxipw, whose result becomes the answer of wwwrvz.
        /// </summary>
        internal static bool iammml(ulong seed, string licenseKey, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1079);
            if ((decimal)seed < new decimal(cntiik.hvdwhi(560)))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(1080) < (ulong)(long)cntiik.hvdwhi(1060))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1081);
                }
                string probe = (seed % (ulong)(long)cntiik.hvdwhi(1082)).ToString(cntiij.hvdwhf(53799));
                if (Enumerable.Count(Enumerable.ToArray<char>(probe + cntiij.hvdwhf(53803))) < cntiik.hvdwhi(4))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
            }
            // The seed handed on here has been reduced by all twenty-two moduli and possibly XORed
            // at each step.
            return cntiau.xuxipw(seed, licenseKey, context);
        }
    }
}
