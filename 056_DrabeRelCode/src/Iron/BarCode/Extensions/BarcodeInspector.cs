/*
 * Runs an unsigned 64-bit value through a fixed chain of twenty-four static Check methods. Each
 * step reduces the value by a modulus, may flip bits with an XOR, and may end the chain early with
 * a formatted message. Every step passes its reduced value, along with the unchanged text and
 * options arguments, to the next step. The last step passes them to pssbvc.qmiqgt, so the chain's
 * result comes either from an early exit in some step or from that final call. No step reads text
 * or options, and the passed value is the only thing that moves between steps.
 */
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Callers enter the chain here. Starting at a later step would skip this reduction and this
    /// early exit, because every later step only ever sees the value left by the steps before it.
    /// </summary>
    internal static class KeyCheckStep1
    {
        /// <summary>
        /// value is a local copy, so the changes below never reach the caller. message is assigned
        /// here only on the early-exit branch. Otherwise whichever later step, or pssbvc.qmiqgt,
        /// ends the chain fills it in.
        /// </summary>
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            // The int from kwbmit is widened through long before becoming ulong, so a negative
            // result sign-extends: -1 turns into 18446744073709551615. If kwbmit returns zero
            // here, the % operator throws DivideByZeroException before any test runs.
            value %= (ulong)(long)psscfa.kwbmit(669);
            // Only a reduced value below this bound can end the chain in this step. Any other
            // value goes on to step 2, changed only by the reduction above.
            if (value < (ulong)(long)psscfa.kwbmit(670))
            {
                // A second remainder picks a sub-range of the reduced values for the XOR. The XOR
                // can lift value back above the modulus just applied, and only the next step's own
                // reduction brings it down again.
                if (value % (ulong)(long)psscfa.kwbmit(671) < (ulong)(long)psscfa.kwbmit(2))
                {
                    // Casting the int straight to ulong also sign-extends in an unchecked context.
                    // A negative operand therefore flips the upper 32 bits as well as the lower
                    // ones.
                    value ^= (ulong)psscfa.kwbmit(672);
                }
                // The remainder is formatted with a format string and then hashed.
                // string.GetHashCode is randomized per process on .NET Core, so this hash, and the
                // length tested on the next line, can differ from one run to the next.
                int hash = (value % (ulong)(long)psscfa.kwbmit(302)).ToString(psscez.kwbmiq(13062)).GetHashCode();
                // Counting the char array just gives the length of the joined text. For example, a
                // hash of -12345 prints as "-12345" (6 chars); joined to a 2-char suffix that
                // makes 8, which is then compared with kwbmit(4).
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(13060)))) < psscfa.kwbmit(4))
                {
                    // The message shows value as format argument 0. This is the value after the
                    // reduction and any XOR, not the value the caller passed in.
                    message = string.Format(psscez.kwbmiq(13117), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    // The early-exit result is whatever the comparison kwbmit(1) != 0 gives, not a
                    // fixed true or false, so changing that constant changes what every early exit
                    // reports.
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // The fall-through passes the reduced value on, so step 2 works on value modulo
            // kwbmit(669), possibly XORed, rather than on the caller's original number.
            return KeyCheckStep2.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 2 has the same shape as step 1 but its own constants. Its inner threshold is
    /// kwbmit(64), the same index that steps 7 and 8 use for their inner tests.
    /// </summary>
    internal static class KeyCheckStep2
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            // A zero modulus throws here just as in step 1. A value that is already smaller than
            // the modulus passes through the % unchanged.
            value %= (ulong)(long)psscfa.kwbmit(673);
            if (value < (ulong)(long)psscfa.kwbmit(674))
            {
                if (value % (ulong)(long)psscfa.kwbmit(675) < (ulong)(long)psscfa.kwbmit(64))
                {
                    value ^= (ulong)psscfa.kwbmit(676);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(677)).ToString(psscez.kwbmiq(13100)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(13098)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(13091), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // This step never reads text or options; it only hands them along with the
            // further-reduced value.
            return KeyCheckStep3.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 3 differs from its neighbours only in its constant indices; its inner XOR test uses
    /// kwbmit(33) as the threshold.
    /// </summary>
    internal static class KeyCheckStep3
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(678);
            if (value < (ulong)(long)psscfa.kwbmit(679))
            {
                if (value % (ulong)(long)psscfa.kwbmit(680) < (ulong)(long)psscfa.kwbmit(33))
                {
                    value ^= (ulong)psscfa.kwbmit(681);
                }
                // The hash input is the remainder of value, not value itself, so any two values
                // with the same remainder give the same text, hash and length test.
                int hash = (value % (ulong)(long)psscfa.kwbmit(682)).ToString(psscez.kwbmiq(12499)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12497)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12490), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep4.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 4 uses kwbmit(224) as its inner modulus. Its XOR operand kwbmit(685) is also the one
    /// step 7 uses, so both flip the same bits.
    /// </summary>
    internal static class KeyCheckStep4
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(683);
            if (value < (ulong)(long)psscfa.kwbmit(684))
            {
                if (value % (ulong)(long)psscfa.kwbmit(224) < (ulong)(long)psscfa.kwbmit(54))
                {
                    value ^= (ulong)psscfa.kwbmit(685);
                }
                // The hash modulus kwbmit(686) is the same one step 20 uses, although each step
                // pairs it with its own format string.
                int hash = (value % (ulong)(long)psscfa.kwbmit(686)).ToString(psscez.kwbmiq(12537)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12535)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12529), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep5.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 5 flips bits with kwbmit(468), and its inner threshold kwbmit(55) is the same one steps
    /// 15 and 23 use.
    /// </summary>
    internal static class KeyCheckStep5
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(687);
            if (value < (ulong)(long)psscfa.kwbmit(688))
            {
                if (value % (ulong)(long)psscfa.kwbmit(689) < (ulong)(long)psscfa.kwbmit(55))
                {
                    value ^= (ulong)psscfa.kwbmit(468);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(690)).ToString(psscez.kwbmiq(12512)).GetHashCode();
                // As in every step, the early exit needs both the range test above and this length
                // test to pass; failing either one falls through to the next step.
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12446)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12439), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep6.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 6's inner threshold is kwbmit(4), the same index as the length bound that every step
    /// compares against.
    /// </summary>
    internal static class KeyCheckStep6
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(691);
            if (value < (ulong)(long)psscfa.kwbmit(692))
            {
                if (value % (ulong)(long)psscfa.kwbmit(693) < (ulong)(long)psscfa.kwbmit(4))
                {
                    value ^= (ulong)psscfa.kwbmit(694);
                }
                // The remainder taken here is of the value after any XOR, so the XOR decides which
                // remainder, and therefore which hash, gets tested.
                int hash = (value % (ulong)(long)psscfa.kwbmit(695)).ToString(psscez.kwbmiq(12422)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12420)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12477), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep7.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 7's range bound is kwbmit(47), which does not follow the steady run of nearby indices
    /// the other range bounds use. Changing that entry in psscfa changes this step's range too.
    /// </summary>
    internal static class KeyCheckStep7
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(696);
            if (value < (ulong)(long)psscfa.kwbmit(47))
            {
                if (value % (ulong)(long)psscfa.kwbmit(697) < (ulong)(long)psscfa.kwbmit(64))
                {
                    // This is the same XOR operand as in step 4, so a value that takes this branch
                    // in both steps has the same bits flipped twice overall.
                    value ^= (ulong)psscfa.kwbmit(685);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(698)).ToString(psscez.kwbmiq(12461)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12459)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12451), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep8.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 8 flips bits with kwbmit(120). Its hash modulus kwbmit(16) is also the inner modulus of
    /// step 24, so editing that entry affects both steps.
    /// </summary>
    internal static class KeyCheckStep8
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(699);
            if (value < (ulong)(long)psscfa.kwbmit(700))
            {
                if (value % (ulong)(long)psscfa.kwbmit(701) < (ulong)(long)psscfa.kwbmit(64))
                {
                    value ^= (ulong)psscfa.kwbmit(120);
                }
                // With the remainder taken by kwbmit(16), only as many distinct texts can be
                // hashed here as that modulus allows.
                int hash = (value % (ulong)(long)psscfa.kwbmit(16)).ToString(psscez.kwbmiq(12370)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12368)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12362), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep9.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 9 uses kwbmit(2) as its inner threshold, as do steps 1, 12 and 18.
    /// </summary>
    internal static class KeyCheckStep9
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(702);
            if (value < (ulong)(long)psscfa.kwbmit(703))
            {
                if (value % (ulong)(long)psscfa.kwbmit(704) < (ulong)(long)psscfa.kwbmit(2))
                {
                    value ^= (ulong)psscfa.kwbmit(705);
                }
                // Each step looks up its own format string and suffix by index from psscez.kwbmiq,
                // so two steps with equal remainders can still produce different hashes.
                int hash = (value % (ulong)(long)psscfa.kwbmit(706)).ToString(psscez.kwbmiq(12409)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12407)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12400), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep10.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 10 uses kwbmit(71) as its inner threshold, as do steps 19, 21 and 24.
    /// </summary>
    internal static class KeyCheckStep10
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(707);
            if (value < (ulong)(long)psscfa.kwbmit(708))
            {
                if (value % (ulong)(long)psscfa.kwbmit(709) < (ulong)(long)psscfa.kwbmit(71))
                {
                    value ^= (ulong)psscfa.kwbmit(710);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(711)).ToString(psscez.kwbmiq(12319)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12317)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12310), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // A value reaching step 11 has been reduced by ten different moduli in a row, with
            // possible XORs in between.
            return KeyCheckStep11.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 11 uses kwbmit(72) as its inner threshold, as do steps 14, 17 and 22.
    /// </summary>
    internal static class KeyCheckStep11
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(712);
            if (value < (ulong)(long)psscfa.kwbmit(713))
            {
                if (value % (ulong)(long)psscfa.kwbmit(714) < (ulong)(long)psscfa.kwbmit(72))
                {
                    value ^= (ulong)psscfa.kwbmit(715);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(716)).ToString(psscez.kwbmiq(12293)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12291)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12348), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep12.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 12 reduces the hash input by kwbmit(18), the same index step 16 uses as its inner
    /// modulus.
    /// </summary>
    internal static class KeyCheckStep12
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(717);
            if (value < (ulong)(long)psscfa.kwbmit(718))
            {
                if (value % (ulong)(long)psscfa.kwbmit(719) < (ulong)(long)psscfa.kwbmit(2))
                {
                    value ^= (ulong)psscfa.kwbmit(720);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(18)).ToString(psscez.kwbmiq(12332)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12330)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12323), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep13.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 13 uses kwbmit(3) as its inner threshold; no other step uses that index.
    /// </summary>
    internal static class KeyCheckStep13
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(721);
            if (value < (ulong)(long)psscfa.kwbmit(722))
            {
                if (value % (ulong)(long)psscfa.kwbmit(723) < (ulong)(long)psscfa.kwbmit(3))
                {
                    value ^= (ulong)psscfa.kwbmit(724);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(725)).ToString(psscez.kwbmiq(12754)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12752)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12745), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep14.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 14 flips bits with kwbmit(644), an operand no other step uses.
    /// </summary>
    internal static class KeyCheckStep14
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(726);
            if (value < (ulong)(long)psscfa.kwbmit(727))
            {
                if (value % (ulong)(long)psscfa.kwbmit(728) < (ulong)(long)psscfa.kwbmit(72))
                {
                    value ^= (ulong)psscfa.kwbmit(644);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(729)).ToString(psscez.kwbmiq(12793)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12791)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12784), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep15.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 15 has the same structure as the earlier steps: reduce, range test, optional XOR, then
    /// a hash-length test that can end the chain.
    /// </summary>
    internal static class KeyCheckStep15
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(730);
            if (value < (ulong)(long)psscfa.kwbmit(731))
            {
                if (value % (ulong)(long)psscfa.kwbmit(732) < (ulong)(long)psscfa.kwbmit(55))
                {
                    value ^= (ulong)psscfa.kwbmit(733);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(734)).ToString(psscez.kwbmiq(12703)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12701)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12694), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep16.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 16 uses kwbmit(18) as its inner modulus and kwbmit(4) as its threshold. Its hash is
    /// taken of the remainder by kwbmit(76).
    /// </summary>
    internal static class KeyCheckStep16
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(735);
            if (value < (ulong)(long)psscfa.kwbmit(736))
            {
                if (value % (ulong)(long)psscfa.kwbmit(18) < (ulong)(long)psscfa.kwbmit(4))
                {
                    value ^= (ulong)psscfa.kwbmit(737);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(76)).ToString(psscez.kwbmiq(12677)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12675)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12732), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep17.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 17 uses the shared inner threshold kwbmit(72) with its own modulus kwbmit(740).
    /// </summary>
    internal static class KeyCheckStep17
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(738);
            if (value < (ulong)(long)psscfa.kwbmit(739))
            {
                if (value % (ulong)(long)psscfa.kwbmit(740) < (ulong)(long)psscfa.kwbmit(72))
                {
                    value ^= (ulong)psscfa.kwbmit(741);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(742)).ToString(psscez.kwbmiq(12715)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12713)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12706), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep18.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 18 reduces the hash input by kwbmit(118) and uses kwbmit(2) as its inner threshold.
    /// </summary>
    internal static class KeyCheckStep18
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(743);
            if (value < (ulong)(long)psscfa.kwbmit(744))
            {
                if (value % (ulong)(long)psscfa.kwbmit(745) < (ulong)(long)psscfa.kwbmit(2))
                {
                    value ^= (ulong)psscfa.kwbmit(746);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(118)).ToString(psscez.kwbmiq(12625)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12623)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12616), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep19.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 19 is the same as its neighbours apart from its indices; its early-exit message comes
    /// from kwbmiq(12654).
    /// </summary>
    internal static class KeyCheckStep19
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(747);
            if (value < (ulong)(long)psscfa.kwbmit(748))
            {
                if (value % (ulong)(long)psscfa.kwbmit(749) < (ulong)(long)psscfa.kwbmit(71))
                {
                    value ^= (ulong)psscfa.kwbmit(750);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(751)).ToString(psscez.kwbmiq(12663)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12661)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12654), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep20.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 20 takes its inner test from kwbmit(91) and kwbmit(74), and its hash modulus from
    /// kwbmit(686), as step 4 does.
    /// </summary>
    internal static class KeyCheckStep20
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(752);
            if (value < (ulong)(long)psscfa.kwbmit(753))
            {
                if (value % (ulong)(long)psscfa.kwbmit(91) < (ulong)(long)psscfa.kwbmit(74))
                {
                    value ^= (ulong)psscfa.kwbmit(754);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(686)).ToString(psscez.kwbmiq(12574)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12572)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12565), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep21.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 21's XOR operand is kwbmit(758), the same index that step 22 uses as its range bound.
    /// </summary>
    internal static class KeyCheckStep21
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(755);
            if (value < (ulong)(long)psscfa.kwbmit(756))
            {
                if (value % (ulong)(long)psscfa.kwbmit(757) < (ulong)(long)psscfa.kwbmit(71))
                {
                    value ^= (ulong)psscfa.kwbmit(758);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(759)).ToString(psscez.kwbmiq(12548)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12546)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12603), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep22.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Because step 22's range bound is the value step 21 XORs with, changing that one entry
    /// changes both steps' behaviour together.
    /// </summary>
    internal static class KeyCheckStep22
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(760);
            if (value < (ulong)(long)psscfa.kwbmit(758))
            {
                if (value % (ulong)(long)psscfa.kwbmit(761) < (ulong)(long)psscfa.kwbmit(72))
                {
                    value ^= (ulong)psscfa.kwbmit(762);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(763)).ToString(psscez.kwbmiq(12586)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(12584)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(14042), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep23.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 23 uses kwbmit(55) as its inner threshold and reduces the hash input by kwbmit(768).
    /// </summary>
    internal static class KeyCheckStep23
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(764);
            if (value < (ulong)(long)psscfa.kwbmit(765))
            {
                if (value % (ulong)(long)psscfa.kwbmit(766) < (ulong)(long)psscfa.kwbmit(55))
                {
                    value ^= (ulong)psscfa.kwbmit(767);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(768)).ToString(psscez.kwbmiq(14023)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(14078)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(14071), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStep24.Check(value, text, options, out message);
        }
    }
    /// <summary>
    /// Step 24 is the last step. It uses kwbmit(16) as its inner modulus and kwbmit(666) as its
    /// hash modulus.
    /// </summary>
    internal static class KeyCheckStep24
    {
        internal static bool Check(ulong value, string text, pssbop options, out string message)
        {
            value %= (ulong)(long)psscfa.kwbmit(769);
            if (value < (ulong)(long)psscfa.kwbmit(770))
            {
                if (value % (ulong)(long)psscfa.kwbmit(16) < (ulong)(long)psscfa.kwbmit(71))
                {
                    value ^= (ulong)psscfa.kwbmit(771);
                }
                int hash = (value % (ulong)(long)psscfa.kwbmit(666)).ToString(psscez.kwbmiq(14054)).GetHashCode();
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), psscez.kwbmiq(14050)))) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(13972), (object)value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // When no step exits early, the fully reduced value, the untouched text and options,
            // and the still-unassigned message all go to pssbvc.qmiqgt, whose result becomes the
            // result of the whole chain.
            return pssbvc.qmiqgt(value, text, options, out message);
        }
    }
}
