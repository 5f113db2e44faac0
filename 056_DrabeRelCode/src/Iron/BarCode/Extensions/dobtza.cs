/*
 * Runs two chains of static methods that hand a ulong seed, the license key and a product value
 * from class to class until a final call. The first chain, entered at dmdgtz, returns nothing:
 * each link reduces the seed modulo a value from dobuln.cqlxap, may XOR it, and may end the chain
 * by returning early, and its last link, mdoeki, calls dobuex.biyoxa unless the static flag futuoi
 * is set. The second chain, entered through covlxw, returns a bool: each link either returns
 * cqlxap(1) != 0 early or forwards the seed, ending at dobual.ontorb. covlxw turns any exception
 * from its chain into a LicensingException for the product.
 */
using System;

using System.Linq;


namespace Iron.BarCode.Extensions

{

    internal static class dobtzf

    {

        /// <summary>
        /// Entry of the first chain. Every link repeats the same steps: reduce, maybe XOR, build a
        /// string, compare its length, then stop or forward the changed seed. The value each link
        /// receives therefore depends on every earlier step.
        /// </summary>
        internal static void dmdgtz(ulong seed, string licenseKey, dobtvg product)

        {

            // Reduces the seed into 0 to modulus minus 1. A zero table value here would make %
            // throw DivideByZeroException, and nothing in this chain catches it. With a modulus of
            // 1000 as an example, a seed of 123456 becomes 456.
            seed %= (ulong)dobuln.cqlxap(479);

            // Only seeds below this bound enter the branch; larger ones go straight to the forward
            // call and cannot end the chain here.
            if (seed < (ulong)dobuln.cqlxap(480))

            {

                // The XOR can push the seed above the modulus just applied; the next link reduces
                // it again. As an example, 456 ^ 7 gives 463.
                if (seed % (ulong)dobuln.cqlxap(481) < (ulong)dobuln.cqlxap(45)) seed ^= (ulong)dobuln.cqlxap(482);

                // The reduced value is formatted with a format string from dobulm.cqlxam and
                // hashed with string.GetHashCode. On .NET Core string hashing is randomized per
                // process, so the hash and the length of its text can differ between runs for the
                // same seed.
                int hash = (seed % (ulong)dobuln.cqlxap(210)).ToString(dobulm.cqlxam(48413)).GetHashCode();

                // ToArray().Count() counts the characters of the hash text plus the suffix; an int
                // prints as 1 to 11 characters, 11 for -2147483648. If the total is below
                // cqlxap(4), the method returns, and neither later links nor biyoxa run.
                if ((hash.ToString() + dobulm.cqlxam(48415)).ToArray().Count() < dobuln.cqlxap(4))

                    return;

            }

            // Forwards the seed as changed in this method, not the caller's original value.
            dobtzg.rflvxh(seed, licenseKey, product);

        }

    }

    internal static class dobtzg

    {

        /// <summary>
        /// Same steps as dmdgtz with its own table indexes. Its modulus index, 487, is also the
        /// hash modulus in dobtzg and the XOR threshold in dobuag, so changing that entry affects
        /// all three.
        /// </summary>
        internal static void rflvxh(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(483);

            if (seed < (ulong)dobuln.cqlxap(484))

            {

                if (seed % (ulong)dobuln.cqlxap(485) < (ulong)dobuln.cqlxap(33)) seed ^= (ulong)dobuln.cqlxap(486);

                int hash = (seed % (ulong)dobuln.cqlxap(487)).ToString(dobulm.cqlxam(48487)).GetHashCode();

                // An early return here ends the first chain as silently as one in dmdgtz.
                if ((hash.ToString() + dobulm.cqlxam(48489)).ToArray().Count() < dobuln.cqlxap(4))

                    return;

            }

            dobtzh.jquhqn(seed, licenseKey, product);

        }

    }

    internal static class dobtzh

    {

        /// <summary>
        /// Same steps again. Its XOR threshold, cqlxap(3), is shared with mmeblf.
        /// </summary>
        internal static void jquhqn(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(488);

            if (seed < (ulong)dobuln.cqlxap(489))

            {

                if (seed % (ulong)dobuln.cqlxap(490) < (ulong)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(491);

                int hash = (seed % (ulong)dobuln.cqlxap(492)).ToString(dobulm.cqlxam(48494)).GetHashCode();

                // Length test against cqlxap(4), the same bound every link in the file uses.
                if ((hash.ToString() + dobulm.cqlxam(48496)).ToArray().Count() < dobuln.cqlxap(4))

                    return;

            }

            dobtzi.djnkou(seed, licenseKey, product);

        }

    }

    internal static class dobtzi

    {

        /// <summary>
        /// Same steps, with cqlxap(67) as the XOR threshold and cqlxap(496) as the mask.
        /// </summary>
        internal static void djnkou(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(493);

            if (seed < (ulong)dobuln.cqlxap(494))

            {

                if (seed % (ulong)dobuln.cqlxap(495) < (ulong)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(496);

                int hash = (seed % (ulong)dobuln.cqlxap(497)).ToString(dobulm.cqlxam(48505)).GetHashCode();

                if ((hash.ToString() + dobulm.cqlxam(48507)).ToArray().Count() < dobuln.cqlxap(4))

                    return;

            }

            // Only seeds that fail the bound or pass the length test reach mmeblf.
            dobtzj.mmeblf(seed, licenseKey, product);

        }

    }

    internal static class dobtzj

    {

        /// <summary>
        /// Same steps; the XOR threshold cqlxap(3) is the one jquhqn uses.
        /// </summary>
        internal static void mmeblf(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(498);

            if (seed < (ulong)dobuln.cqlxap(499))

            {

                if (seed % (ulong)dobuln.cqlxap(500) < (ulong)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(501);

                int hash = (seed % (ulong)dobuln.cqlxap(502)).ToString(dobulm.cqlxam(48448)).GetHashCode();

                if ((hash.ToString() + dobulm.cqlxam(48450)).ToArray().Count() < dobuln.cqlxap(4))

                    return;

            }

            dobtzk.qcsakp(seed, licenseKey, product);

        }

    }

    internal static class dobtzk

    {

        /// <summary>
        /// Same steps. cqlxap(4) serves both as the XOR threshold here and as the length bound, so
        /// one table entry controls both tests.
        /// </summary>
        internal static void qcsakp(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(503);

            if (seed < (ulong)dobuln.cqlxap(504))

            {

                if (seed % (ulong)dobuln.cqlxap(505) < (ulong)dobuln.cqlxap(4)) seed ^= (ulong)dobuln.cqlxap(506);

                // The hash modulus index, 428, is outside the run of indexes this link otherwise
                // uses.
                int hash = (seed % (ulong)dobuln.cqlxap(428)).ToString(dobulm.cqlxam(48459)).GetHashCode();

                if ((hash.ToString() + dobulm.cqlxam(48461)).ToArray().Count() < dobuln.cqlxap(4))

                    return;

            }

            dobtzl.jffwbp(seed, licenseKey, product);

        }

    }

    internal static class dobtzl

    {

        /// <summary>
        /// Last reducing link of the first chain; its output seed is what mdoeki adds the clock
        /// value to.
        /// </summary>
        internal static void jffwbp(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(507);

            if (seed < (ulong)dobuln.cqlxap(508))

            {

                if (seed % (ulong)dobuln.cqlxap(509) < (ulong)dobuln.cqlxap(33)) seed ^= (ulong)dobuln.cqlxap(510);

                int hash = (seed % (ulong)dobuln.cqlxap(511)).ToString(dobulm.cqlxam(48466)).GetHashCode();

                if ((hash.ToString() + dobulm.cqlxam(48468)).ToArray().Count() < dobuln.cqlxap(4))

                    return;

            }

            dobtzm.mdoeki(seed, licenseKey, product);

        }

    }

    internal static class dobtzm

    {

        /// <summary>
        /// Static, so it lives for the whole process. In this file it is assigned only in mdoeki
        /// and only while false, so here it can only go from false to true. Once true, every later
        /// call to mdoeki returns before biyoxa.
        /// </summary>
        internal static bool futuoi;

        internal static void mdoeki(ulong seed, string licenseKey, dobtvg product)

        {

            // Adds the current local millisecond, 0 to 999, so the same incoming seed can give
            // different values on different calls. ulong addition is unchecked by default, so an
            // overflow would wrap.
            seed += (ulong)DateTime.Now.Millisecond;

            // Joins the seed text, a table separator, the license key and a table suffix; a null
            // licenseKey joins as empty text.
            var composite = seed.ToString() + dobulm.cqlxam(48625) + licenseKey + dobulm.cqlxam(48134);

            // Updated only while the flag is false. The test is ordinal string equality between
            // the composite and the seed formatted with another table format string.
            if (!futuoi) futuoi = composite == seed.ToString(dobulm.cqlxam(48145));

            if (futuoi) return;

            // Reached only while futuoi is false; the key and product go on to dobuex.biyoxa, the
            // only call in this chain that leaves the file.
            dobuex.biyoxa(licenseKey, product);

        }

    }

    internal static class dobtzn

    {

        /// <summary>
        /// Public entry of the bool chain. Its result is either an early cqlxap(1) != 0 from some
        /// link or the value of dobual.ontorb.
        /// </summary>
        public static bool covlxw(string licenseKey, dobtvg product)

        {

            try

            {

                // The starting seed comes from table entry 512, not from the caller.
                var start = dobuln.cqlxap(512);

                return dobtzo.ifetwg((ulong)start, licenseKey, product);

            }

            catch (Exception ex)

            {

                // Any exception from the chain is rethrown as LicensingException with the product
                // and the trimmed message. This includes DivideByZeroException from a zero modulus
                // or FormatException from an invalid format string in any link. A null Message is
                // replaced by a table string.
                throw new IronSoftware.Exceptions.LicensingException(product,

                    (ex.Message ?? dobulm.cqlxam(23349)).Trim());

            }

        }

    }

    internal static class dobtzo

    {

        internal static bool ifetwg(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(513);

            // Casting to decimal keeps the comparison exact across the whole ulong range, since
            // decimal holds every ulong value.
            if ((decimal)seed < dobuln.cqlxap(73))

            {

                if (seed % (ulong)dobuln.cqlxap(514) < (ulong)dobuln.cqlxap(81)) seed ^= (ulong)dobuln.cqlxap(515);

                // Unlike the first chain, nothing is hashed: the reduced seed is formatted
                // directly, so the text length depends only on the seed and the format.
                var digits = (seed % (ulong)dobuln.cqlxap(516)).ToString(dobulm.cqlxam(48147));

                // If the joined text is shorter than cqlxap(4), the link returns cqlxap(1) != 0 as
                // the chain's result and skips every later link.
                if (string.Concat(digits, dobulm.cqlxam(48149)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            // Otherwise the next link's result is returned unchanged, so a value from deep in the
            // chain travels back to covlxw.
            return dobtzp.oiujgv(seed, licenseKey, product);

        }

    }

    internal static class dobtzp

    {

        /// <summary>
        /// Same steps as ifetwg. Its XOR threshold, cqlxap(519), is also used by unnemg.
        /// </summary>
        internal static bool oiujgv(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(517);

            if ((decimal)seed < dobuln.cqlxap(38))

            {

                if (seed % (ulong)dobuln.cqlxap(518) < (ulong)dobuln.cqlxap(519)) seed ^= (ulong)dobuln.cqlxap(520);

                var digits = (seed % (ulong)dobuln.cqlxap(521)).ToString(dobulm.cqlxam(48230));

                if (string.Concat(digits, dobulm.cqlxam(48232)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzq.ndioyw(seed, licenseKey, product);

        }

    }

    internal static class dobtzq

    {

        /// <summary>
        /// Same steps. Its bound, cqlxap(523), is also the bound in fbrcdj.
        /// </summary>
        internal static bool ndioyw(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(522);

            if ((decimal)seed < dobuln.cqlxap(523))

            {

                // Here the XOR divisor comes from the low index 120 instead of this link's own run
                // of indexes.
                if (seed % (ulong)dobuln.cqlxap(120) < (ulong)dobuln.cqlxap(13)) seed ^= (ulong)dobuln.cqlxap(524);

                var digits = (seed % (ulong)dobuln.cqlxap(525)).ToString(dobulm.cqlxam(48253));

                if (string.Concat(digits, dobulm.cqlxam(48255)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzr.rjyxmn(seed, licenseKey, product);

        }

    }

    internal static class dobtzr

    {

        /// <summary>
        /// Same steps, with cqlxap(381) as the XOR divisor and cqlxap(528) as the threshold.
        /// </summary>
        internal static bool rjyxmn(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(526);

            if ((decimal)seed < dobuln.cqlxap(527))

            {

                if (seed % (ulong)dobuln.cqlxap(381) < (ulong)dobuln.cqlxap(528)) seed ^= (ulong)dobuln.cqlxap(529);

                var digits = (seed % (ulong)dobuln.cqlxap(530)).ToString(dobulm.cqlxam(48208));

                if (string.Concat(digits, dobulm.cqlxam(48210)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzs.okoowq(seed, licenseKey, product);

        }

    }

    internal static class dobtzs

    {

        /// <summary>
        /// Same steps. cqlxap(446) as the threshold can exceed the divisor cqlxap(40); if it does,
        /// every seed that enters the branch is XORed.
        /// </summary>
        internal static bool okoowq(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(531);

            if ((decimal)seed < dobuln.cqlxap(77))

            {

                if (seed % (ulong)dobuln.cqlxap(40) < (ulong)dobuln.cqlxap(446)) seed ^= (ulong)dobuln.cqlxap(532);

                var digits = (seed % (ulong)dobuln.cqlxap(533)).ToString(dobulm.cqlxam(48295));

                if (string.Concat(digits, dobulm.cqlxam(48297)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzt.gjbhdg(seed, licenseKey, product);

        }

    }

    internal static class dobtzt

    {

        /// <summary>
        /// Same steps. Its bound, cqlxap(535), is shared with kmkdme.
        /// </summary>
        internal static bool gjbhdg(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(534);

            if ((decimal)seed < dobuln.cqlxap(535))

            {

                if (seed % (ulong)dobuln.cqlxap(14) < (ulong)dobuln.cqlxap(536)) seed ^= (ulong)dobuln.cqlxap(537);

                var digits = (seed % (ulong)dobuln.cqlxap(538)).ToString(dobulm.cqlxam(48315));

                if (string.Concat(digits, dobulm.cqlxam(48317)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzu.fbrcdj(seed, licenseKey, product);

        }

    }

    internal static class dobtzu

    {

        /// <summary>
        /// Same steps, bound shared with ndioyw through cqlxap(523).
        /// </summary>
        internal static bool fbrcdj(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(539);

            if ((decimal)seed < dobuln.cqlxap(523))

            {

                if (seed % (ulong)dobuln.cqlxap(540) < (ulong)dobuln.cqlxap(541)) seed ^= (ulong)dobuln.cqlxap(542);

                var digits = (seed % (ulong)dobuln.cqlxap(543)).ToString(dobulm.cqlxam(48270));

                if (string.Concat(digits, dobulm.cqlxam(48272)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzv.ecphpz(seed, licenseKey, product);

        }

    }

    internal static class dobtzv

    {

        /// <summary>
        /// Same steps; the XOR divisor comes from cqlxap(94).
        /// </summary>
        internal static bool ecphpz(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(544);

            if ((decimal)seed < dobuln.cqlxap(545))

            {

                if (seed % (ulong)dobuln.cqlxap(94) < (ulong)dobuln.cqlxap(546)) seed ^= (ulong)dobuln.cqlxap(547);

                var digits = (seed % (ulong)dobuln.cqlxap(548)).ToString(dobulm.cqlxam(48357));

                if (string.Concat(digits, dobulm.cqlxam(48359)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzw.iynois(seed, licenseKey, product);

        }

    }

    internal static class dobtzw

    {

        /// <summary>
        /// Same steps, bounded by cqlxap(39).
        /// </summary>
        internal static bool iynois(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(549);

            if ((decimal)seed < dobuln.cqlxap(39))

            {

                if (seed % (ulong)dobuln.cqlxap(550) < (ulong)dobuln.cqlxap(551)) seed ^= (ulong)dobuln.cqlxap(552);

                var digits = (seed % (ulong)dobuln.cqlxap(553)).ToString(dobulm.cqlxam(48376));

                if (string.Concat(digits, dobulm.cqlxam(48378)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzx.kmkdme(seed, licenseKey, product);

        }

    }

    internal static class dobtzx

    {

        /// <summary>
        /// Same steps. Its XOR threshold, cqlxap(45), is also used by dmdgtz in the first chain.
        /// </summary>
        internal static bool kmkdme(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(554);

            if ((decimal)seed < dobuln.cqlxap(535))

            {

                if (seed % (ulong)dobuln.cqlxap(555) < (ulong)dobuln.cqlxap(45)) seed ^= (ulong)dobuln.cqlxap(556);

                var digits = (seed % (ulong)dobuln.cqlxap(557)).ToString(dobulm.cqlxam(48332));

                if (string.Concat(digits, dobulm.cqlxam(48334)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzy.wimjvp(seed, licenseKey, product);

        }

    }

    internal static class dobtzy

    {

        /// <summary>
        /// Same steps, bounded by cqlxap(53).
        /// </summary>
        internal static bool wimjvp(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(558);

            if ((decimal)seed < dobuln.cqlxap(53))

            {

                if (seed % (ulong)dobuln.cqlxap(559) < (ulong)dobuln.cqlxap(560)) seed ^= (ulong)dobuln.cqlxap(561);

                var digits = (seed % (ulong)dobuln.cqlxap(562)).ToString(dobulm.cqlxam(48931));

                if (string.Concat(digits, dobulm.cqlxam(48933)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobtzz.luqkfn(seed, licenseKey, product);

        }

    }

    internal static class dobtzz

    {

        /// <summary>
        /// Same steps. The XOR threshold, cqlxap(77), is the value okoowq uses as its bound.
        /// </summary>
        internal static bool luqkfn(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(563);

            if ((decimal)seed < dobuln.cqlxap(564))

            {

                if (seed % (ulong)dobuln.cqlxap(565) < (ulong)dobuln.cqlxap(77)) seed ^= (ulong)dobuln.cqlxap(566);

                var digits = (seed % (ulong)dobuln.cqlxap(567)).ToString(dobulm.cqlxam(48950));

                if (string.Concat(digits, dobulm.cqlxam(48952)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuaa.tvxovr(seed, licenseKey, product);

        }

    }

    internal static class dobuaa

    {

        /// <summary>
        /// Same steps, with cqlxap(341) as the XOR threshold.
        /// </summary>
        internal static bool tvxovr(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(568);

            if ((decimal)seed < dobuln.cqlxap(569))

            {

                if (seed % (ulong)dobuln.cqlxap(570) < (ulong)dobuln.cqlxap(341)) seed ^= (ulong)dobuln.cqlxap(571);

                var digits = (seed % (ulong)dobuln.cqlxap(572)).ToString(dobulm.cqlxam(48906));

                if (string.Concat(digits, dobulm.cqlxam(48908)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuab.wcdqif(seed, licenseKey, product);

        }

    }

    internal static class dobuab

    {

        /// <summary>
        /// Same steps. Its bound, cqlxap(34), is shared with mqdgjm.
        /// </summary>
        internal static bool wcdqif(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(573);

            if ((decimal)seed < dobuln.cqlxap(34))

            {

                if (seed % (ulong)dobuln.cqlxap(574) < (ulong)dobuln.cqlxap(575)) seed ^= (ulong)dobuln.cqlxap(576);

                var digits = (seed % (ulong)dobuln.cqlxap(577)).ToString(dobulm.cqlxam(48993));

                if (string.Concat(digits, dobulm.cqlxam(48995)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuac.uknwez(seed, licenseKey, product);

        }

    }

    internal static class dobuac

    {

        /// <summary>
        /// Same steps. Its XOR divisor, cqlxap(32), is the value yastkz uses as its bound.
        /// </summary>
        internal static bool uknwez(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(578);

            if ((decimal)seed < dobuln.cqlxap(23))

            {

                if (seed % (ulong)dobuln.cqlxap(32) < (ulong)dobuln.cqlxap(579)) seed ^= (ulong)dobuln.cqlxap(580);

                var digits = (seed % (ulong)dobuln.cqlxap(581)).ToString(dobulm.cqlxam(49012));

                if (string.Concat(digits, dobulm.cqlxam(49014)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuad.oadagd(seed, licenseKey, product);

        }

    }

    internal static class dobuad

    {

        /// <summary>
        /// Same steps. Its XOR divisor, cqlxap(584), is also mqdgjm's XOR threshold.
        /// </summary>
        internal static bool oadagd(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(582);

            if ((decimal)seed < dobuln.cqlxap(583))

            {

                if (seed % (ulong)dobuln.cqlxap(584) < (ulong)dobuln.cqlxap(585)) seed ^= (ulong)dobuln.cqlxap(586);

                var digits = (seed % (ulong)dobuln.cqlxap(587)).ToString(dobulm.cqlxam(48971));

                if (string.Concat(digits, dobulm.cqlxam(49033)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuae.kkipno(seed, licenseKey, product);

        }

    }

    internal static class dobuae

    {

        /// <summary>
        /// Same steps; its suffix index, 48646, lies far from its format index, 49050, unlike most
        /// links.
        /// </summary>
        internal static bool kkipno(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(588);

            if ((decimal)seed < dobuln.cqlxap(589))

            {

                if (seed % (ulong)dobuln.cqlxap(590) < (ulong)dobuln.cqlxap(591)) seed ^= (ulong)dobuln.cqlxap(592);

                var digits = (seed % (ulong)dobuln.cqlxap(593)).ToString(dobulm.cqlxam(49050));

                if (string.Concat(digits, dobulm.cqlxam(48646)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuaf.unnemg(seed, licenseKey, product);

        }

    }

    internal static class dobuaf

    {

        /// <summary>
        /// Same steps. Its bound, cqlxap(242), is shared with pqgxxb.
        /// </summary>
        internal static bool unnemg(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(594);

            if ((decimal)seed < dobuln.cqlxap(242))

            {

                if (seed % (ulong)dobuln.cqlxap(595) < (ulong)dobuln.cqlxap(519)) seed ^= (ulong)dobuln.cqlxap(596);

                var digits = (seed % (ulong)dobuln.cqlxap(597)).ToString(dobulm.cqlxam(48667));

                if (string.Concat(digits, dobulm.cqlxam(48669)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuag.pqgxxb(seed, licenseKey, product);

        }

    }

    internal static class dobuag

    {

        /// <summary>
        /// Same steps. The XOR threshold, cqlxap(487), is the modulus index that rflvxh uses.
        /// </summary>
        internal static bool pqgxxb(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(598);

            if ((decimal)seed < dobuln.cqlxap(242))

            {

                if (seed % (ulong)dobuln.cqlxap(599) < (ulong)dobuln.cqlxap(487)) seed ^= (ulong)dobuln.cqlxap(600);

                var digits = (seed % (ulong)dobuln.cqlxap(601)).ToString(dobulm.cqlxam(48750));

                if (string.Concat(digits, dobulm.cqlxam(48752)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuah.pofqsb(seed, licenseKey, product);

        }

    }

    internal static class dobuah

    {

        /// <summary>
        /// Same steps, bounded by cqlxap(17), with cqlxap(66) as the XOR threshold.
        /// </summary>
        internal static bool pofqsb(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(602);

            if ((decimal)seed < dobuln.cqlxap(17))

            {

                if (seed % (ulong)dobuln.cqlxap(603) < (ulong)dobuln.cqlxap(66)) seed ^= (ulong)dobuln.cqlxap(604);

                var digits = (seed % (ulong)dobuln.cqlxap(605)).ToString(dobulm.cqlxam(48709));

                if (string.Concat(digits, dobulm.cqlxam(48711)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuai.yastkz(seed, licenseKey, product);

        }

    }

    internal static class dobuai

    {

        /// <summary>
        /// Same steps, bounded by cqlxap(32).
        /// </summary>
        internal static bool yastkz(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(606);

            if ((decimal)seed < dobuln.cqlxap(32))

            {

                if (seed % (ulong)dobuln.cqlxap(607) < (ulong)dobuln.cqlxap(608)) seed ^= (ulong)dobuln.cqlxap(609);

                var digits = (seed % (ulong)dobuln.cqlxap(610)).ToString(dobulm.cqlxam(48728));

                if (string.Concat(digits, dobulm.cqlxam(48730)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuaj.mqdgjm(seed, licenseKey, product);

        }

    }

    internal static class dobuaj

    {

        /// <summary>
        /// Same steps; the bound cqlxap(34) matches wcdqif.
        /// </summary>
        internal static bool mqdgjm(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(611);

            if ((decimal)seed < dobuln.cqlxap(34))

            {

                if (seed % (ulong)dobuln.cqlxap(612) < (ulong)dobuln.cqlxap(584)) seed ^= (ulong)dobuln.cqlxap(613);

                var digits = (seed % (ulong)dobuln.cqlxap(614)).ToString(dobulm.cqlxam(48815));

                if (string.Concat(digits, dobulm.cqlxam(48798)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            return dobuak.bhpxvw(seed, licenseKey, product);

        }

    }

    internal static class dobuak

    {

        /// <summary>
        /// Last link of the bool chain in this file. Seeds below cqlxap(12) can still end it early;
        /// the rest go to dobual.ontorb, whose result becomes covlxw's result.
        /// </summary>
        internal static bool bhpxvw(ulong seed, string licenseKey, dobtvg product)

        {

            seed %= (ulong)dobuln.cqlxap(615);

            if ((decimal)seed < dobuln.cqlxap(12))

            {

                if (seed % (ulong)dobuln.cqlxap(616) < (ulong)dobuln.cqlxap(617)) seed ^= (ulong)dobuln.cqlxap(618);

                var digits = (seed % (ulong)dobuln.cqlxap(619)).ToString(dobulm.cqlxam(48883));

                if (string.Concat(digits, dobulm.cqlxam(48887)).ToArray().Count() < dobuln.cqlxap(4))

                    return dobuln.cqlxap(1) != 0;

            }

            // Passes the seed after all reductions and XORs made along the chain.
            return dobual.ontorb(seed, licenseKey, product);

        }

    }

}
