/*
 * Runs a license key and a product value through two chains of static hops. Each hop reshapes a
 * numeric seed using constants from lkfscc.gvpath and strings from lkfscb.gvpate, then passes
 * seed, key and product to the next hop. The void chain enters at lkfrtn.wdnqtc, runs through
 * lkfrtn to lkfrtt, and ends in lkfrtu.ebcbki, which mixes in the clock and may call
 * lkfruu.vpdxwv. The bool chain enters at lkfrtv.fpbtwc, runs through lkfrtw to lkfruq, and
 * returns what lkfrur.sqmvny returns unless a hop returns first. Only the bool chain turns
 * exceptions into a LicensingException, and the only shared state is the static flag
 * lkfrtu.cqntuz.
 */
using System;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// First hop of the void chain; like every hop here it holds a single static method and no
    /// state.
    /// </summary>
    internal static class lkfrtn
    {
        /// <summary>
        /// The caller supplies the seed; nothing in this file calls this method, so its starting
        /// value comes from outside.
        /// </summary>
        internal static void wdnqtc(ulong seed, string licenseKey, lkfrld product)
        {
            // The seed is reduced modulo a constant, and the check block runs only when the result
            // is below a second bound; other seeds go straight to the next hop. Inside, a residue
            // test may XOR the seed, so the forwarded value can exceed the modulus. Another
            // residue is then formatted with a gvpate format string and hashed with
            // string.GetHashCode. That hash's decimal text plus a suffix is counted, for example 5
            // characters for 12345 before the suffix. If the count is below gvpath(4) the chain
            // stops silently; a zero modulus throws DivideByZeroException, and nothing here
            // catches it.
            seed %= (ulong)(long)lkfscc.gvpath(971); var isInRange = seed < (ulong)(long)lkfscc.gvpath(972); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(353) < (ulong)(long)lkfscc.gvpath(74); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(973); } var hash = (seed % (ulong)(long)lkfscc.gvpath(974)).ToString(lkfscb.gvpate(4566)).GetHashCode(); var isShort = (hash.ToString() + lkfscb.gvpate(4570)).ToArray().Count() < lkfscc.gvpath(4); if (isShort) return;  } lkfrto.ilgaco(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Second hop of the void chain, reached only from lkfrtn.wdnqtc.
    /// </summary>
    internal static class lkfrto
    {
        internal static void ilgaco(ulong seed, string licenseKey, lkfrld product)
        {
            // Same steps as the first hop with its own constants; the incoming seed is already
            // reduced, so any part of this hop's modulus above the earlier bound only matters
            // after the XOR.
            seed %= (ulong)(long)lkfscc.gvpath(975); var isInRange = seed < (ulong)(long)lkfscc.gvpath(976); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(108) < (ulong)(long)lkfscc.gvpath(71); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(977); } var hash = (seed % (ulong)(long)lkfscc.gvpath(978)).ToString(lkfscb.gvpate(4581)).GetHashCode(); var isShort = (hash.ToString() + lkfscb.gvpate(4585)).ToArray().Count() < lkfscc.gvpath(4); if (isShort) return;  } lkfrtp.yellso(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Third hop of the void chain.
    /// </summary>
    internal static class lkfrtp
    {
        internal static void yellso(ulong seed, string licenseKey, lkfrld product)
        {
            // Same reduce, flip, hash and length test; the flip test shares gvpath(71) with the
            // previous hop but pairs it with a different divisor.
            seed %= (ulong)(long)lkfscc.gvpath(979); var isInRange = seed < (ulong)(long)lkfscc.gvpath(980); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(981) < (ulong)(long)lkfscc.gvpath(71); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(982); } var hash = (seed % (ulong)(long)lkfscc.gvpath(710)).ToString(lkfscb.gvpate(4603)).GetHashCode(); var isShort = (hash.ToString() + lkfscb.gvpate(4607)).ToArray().Count() < lkfscc.gvpath(4); if (isShort) return;  } lkfrtq.ewiuns(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Fourth hop of the void chain.
    /// </summary>
    internal static class lkfrtq
    {
        internal static void ewiuns(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern again; the forwarded seed is the reduced and possibly XORed value,
            // never the value this hop received.
            seed %= (ulong)(long)lkfscc.gvpath(983); var isInRange = seed < (ulong)(long)lkfscc.gvpath(984); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(985) < (ulong)(long)lkfscc.gvpath(2); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(986); } var hash = (seed % (ulong)(long)lkfscc.gvpath(987)).ToString(lkfscb.gvpate(4105)).GetHashCode(); var isShort = (hash.ToString() + lkfscb.gvpate(4109)).ToArray().Count() < lkfscc.gvpath(4); if (isShort) return;  } lkfrtr.fuyivv(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Fifth hop of the void chain.
    /// </summary>
    internal static class lkfrtr
    {
        internal static void fuyivv(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; string.GetHashCode can return different values between processes on
            // runtimes that randomize string hashing, so the length test can vary between runs for
            // the same seed.
            seed %= (ulong)(long)lkfscc.gvpath(988); var isInRange = seed < (ulong)(long)lkfscc.gvpath(989); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(546) < (ulong)(long)lkfscc.gvpath(10); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(990); } var hash = (seed % (ulong)(long)lkfscc.gvpath(361)).ToString(lkfscb.gvpate(4139)).GetHashCode(); var isShort = (hash.ToString() + lkfscb.gvpate(4143)).ToArray().Count() < lkfscc.gvpath(4); if (isShort) return;  } lkfrts.gueokn(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Sixth hop of the void chain.
    /// </summary>
    internal static class lkfrts
    {
        internal static void gueokn(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern with its own constants; an early return here also skips every later
            // hop, including the call to lkfruu.vpdxwv.
            seed %= (ulong)(long)lkfscc.gvpath(991); var isInRange = seed < (ulong)(long)lkfscc.gvpath(992); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(8) < (ulong)(long)lkfscc.gvpath(56); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(993); } var hash = (seed % (ulong)(long)lkfscc.gvpath(994)).ToString(lkfscb.gvpate(4165)).GetHashCode(); var isShort = (hash.ToString() + lkfscb.gvpate(4169)).ToArray().Count() < lkfscc.gvpath(4); if (isShort) return;  } lkfrtt.jacktz(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Last reshaping hop of the void chain before lkfrtu.
    /// </summary>
    internal static class lkfrtt
    {
        internal static void jacktz(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; the suffix index (4197) is lower than the format index (4199), unlike
            // the other hops, but both are used the same way.
            seed %= (ulong)(long)lkfscc.gvpath(995); var isInRange = seed < (ulong)(long)lkfscc.gvpath(996); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(672) < (ulong)(long)lkfscc.gvpath(56); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(997); } var hash = (seed % (ulong)(long)lkfscc.gvpath(998)).ToString(lkfscb.gvpate(4199)).GetHashCode(); var isShort = (hash.ToString() + lkfscb.gvpate(4197)).ToArray().Count() < lkfscc.gvpath(4); if (isShort) return;  } lkfrtu.ebcbki(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Final step of the void chain; it holds the file's only mutable state.
    /// </summary>
    internal static class lkfrtu
    {
        /// <summary>
        /// Static, so it is shared by every caller in the process; it is assigned only while false,
        /// so once true it stays true and every later ebcbki call returns before reaching
        /// lkfruu.vpdxwv.
        /// </summary>
        internal static bool cqntuz = false;
        internal static void ebcbki(ulong seed, string licenseKey, lkfrld product)
        {
            // Adding DateTime.Now.Millisecond (0 to 999) lets the same incoming seed produce
            // different values on different calls, and in the default unchecked context a seed
            // near ulong.MaxValue wraps. The stamp joins the seed's default text, a gvpate string,
            // the key and another gvpate string, with a null key contributing empty text. It is
            // compared ordinally with the seed formatted by a third gvpate string, and only a
            // match sets the flag and returns; otherwise lkfruu.vpdxwv gets the key and product
            // without the seed.
            seed += (ulong)DateTime.Now.Millisecond; var stamp = seed.ToString() + lkfscb.gvpate(4225) + licenseKey + lkfscb.gvpate(4229); if (cqntuz == false)
            cqntuz = (stamp == seed.ToString(lkfscb.gvpate(4256))); if (cqntuz) return; lkfruu.vpdxwv(licenseKey,product);
        }
    }
    /// <summary>
    /// Entry point of the bool chain and the only public method in the file.
    /// </summary>
    internal static class lkfrtv
    {
        /// <summary>
        /// Returns whatever bool the chain produces; the caller passes no seed.
        /// </summary>
        public static bool fpbtwc(string licenseKey, lkfrld product)
        {
            // The try covers the whole chain, so a failure in any hop, including a zero divisor or
            // an exception from the unshown gvpath, gvpate or sqmvny calls, reaches the caller as
            // a LicensingException.
            try
            {
                // The starting seed is gvpath(999) cast straight to ulong, unlike the hops, which
                // cast through long first.
                var seed = (ulong)lkfscc.gvpath(999); return lkfrtw.aafmtw(seed,licenseKey,product);
            }
            catch(Exception ex)
            {
                // A null message becomes empty text and is trimmed; the constructor receives only
                // the product and that text, not the caught exception.
                throw new LicensingException(product, (ex.Message ?? "").Trim());
            }
        }
    }
    /// <summary>
    /// First hop of the bool chain.
    /// </summary>
    internal static class lkfrtw
    {
        internal static bool aafmtw(ulong seed, string licenseKey, lkfrld product)
        {
            // Like the void hops, except that the bound test compares in decimal, so the bound is
            // compared exactly with the ulong seed rather than cast to ulong. The formatted
            // residue is measured directly, not hashed. A short result ends the whole chain with
            // gvpath(1) != 0, and that bool flows back unchanged through every earlier hop to
            // fpbtwc. Calling ToString on the concatenated string returns that same string.
            seed %= (ulong)(long)lkfscc.gvpath(1000); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(581)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(558) < (ulong)(long)lkfscc.gvpath(619); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1001); } var text = (seed % (ulong)(long)lkfscc.gvpath(1002)).ToString(lkfscb.gvpate(4111)); var isShort = (text + lkfscb.gvpate(4116)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrtx.swdeoq(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Second hop of the bool chain.
    /// </summary>
    internal static class lkfrtx
    {
        internal static bool swdeoq(ulong seed, string licenseKey, lkfrld product)
        {
            // Same decimal bound, flip, format and length test, with this hop's own constants;
            // otherwise it returns the next hop's result unchanged.
            seed %= (ulong)(long)lkfscc.gvpath(1003); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(1004)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(550) < (ulong)(long)lkfscc.gvpath(187); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1005); } var text = (seed % (ulong)(long)lkfscc.gvpath(1006)).ToString(lkfscb.gvpate(4137)); var isShort = (text + lkfscb.gvpate(4150)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrty.iixcji(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Third hop of the bool chain.
    /// </summary>
    internal static class lkfrty
    {
        internal static bool iixcji(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; every early return in this chain yields gvpath(1) != 0, so the outcome
            // only depends on whether some hop stops early and, if none does, on lkfrur.sqmvny.
            seed %= (ulong)(long)lkfscc.gvpath(1007); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(1008)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(867) < (ulong)(long)lkfscc.gvpath(805); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1009); } var text = (seed % (ulong)(long)lkfscc.gvpath(1010)).ToString(lkfscb.gvpate(4171)); var isShort = (text + lkfscb.gvpate(4176)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrtz.vormkv(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Fourth hop of the bool chain.
    /// </summary>
    internal static class lkfrtz
    {
        internal static bool vormkv(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; the bound (gvpath(84)) and the flip threshold (gvpath(80)) come from
            // low indexes also used elsewhere in the program.
            seed %= (ulong)(long)lkfscc.gvpath(1011); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(84)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(1012) < (ulong)(long)lkfscc.gvpath(80); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1013); } var text = (seed % (ulong)(long)lkfscc.gvpath(1014)).ToString(lkfscb.gvpate(4204)); var isShort = (text + lkfscb.gvpate(4210)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrua.khkmvx(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Fifth hop of the bool chain.
    /// </summary>
    internal static class lkfrua
    {
        internal static bool khkmvx(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; gvpath(1016) serves as the flip threshold here and as the flip divisor
            // in lkfruf.
            seed %= (ulong)(long)lkfscc.gvpath(1015); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(133)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(28) < (ulong)(long)lkfscc.gvpath(1016); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1017); } var text = (seed % (ulong)(long)lkfscc.gvpath(1018)).ToString(lkfscb.gvpate(4231)); var isShort = (text + lkfscb.gvpate(4242)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrub.fmxwwv(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Sixth hop of the bool chain.
    /// </summary>
    internal static class lkfrub
    {
        internal static bool fmxwwv(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; a zero modulus at any of the three modulo steps throws, which fpbtwc
            // turns into a LicensingException.
            seed %= (ulong)(long)lkfscc.gvpath(1019); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(78)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(542) < (ulong)(long)lkfscc.gvpath(74); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1020); } var text = (seed % (ulong)(long)lkfscc.gvpath(1021)).ToString(lkfscb.gvpate(4262)); var isShort = (text + lkfscb.gvpate(4349)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfruc.lpuubt(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Seventh hop of the bool chain.
    /// </summary>
    internal static class lkfruc
    {
        internal static bool lpuubt(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern with this hop's constants and its format and suffix strings.
            seed %= (ulong)(long)lkfscc.gvpath(1022); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(41)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(120) < (ulong)(long)lkfscc.gvpath(571); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1023); } var text = (seed % (ulong)(long)lkfscc.gvpath(1024)).ToString(lkfscb.gvpate(4965)); var isShort = (text + lkfscb.gvpate(4981)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrud.jdabqu(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Eighth hop of the bool chain.
    /// </summary>
    internal static class lkfrud
    {
        internal static bool jdabqu(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; because the XOR can raise the seed, the next hop's first modulo is
            // what brings it back into range.
            seed %= (ulong)(long)lkfscc.gvpath(1025); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(116)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(77) < (ulong)(long)lkfscc.gvpath(465); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1026); } var text = (seed % (ulong)(long)lkfscc.gvpath(1027)).ToString(lkfscb.gvpate(5055)); var isShort = (text + lkfscb.gvpate(5078)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrue.ixckvt(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Ninth hop of the bool chain.
    /// </summary>
    internal static class lkfrue
    {
        internal static bool ixckvt(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; gvpath(558) is the bound here and the flip divisor in lkfrtw.
            seed %= (ulong)(long)lkfscc.gvpath(1028); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(558)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(13) < (ulong)(long)lkfscc.gvpath(55); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1029); } var text = (seed % (ulong)(long)lkfscc.gvpath(1030)).ToString(lkfscb.gvpate(4636)); var isShort = (text + lkfscb.gvpate(4642)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfruf.ndyyky(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Tenth hop of the bool chain.
    /// </summary>
    internal static class lkfruf
    {
        internal static bool ndyyky(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern with this hop's constants.
            seed %= (ulong)(long)lkfscc.gvpath(1031); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(67)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(1016) < (ulong)(long)lkfscc.gvpath(633); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1032); } var text = (seed % (ulong)(long)lkfscc.gvpath(1033)).ToString(lkfscb.gvpate(4657)); var isShort = (text + lkfscb.gvpate(4661)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrug.vmscec(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Eleventh hop of the bool chain.
    /// </summary>
    internal static class lkfrug
    {
        internal static bool vmscec(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; the length test uses the shared gvpath(4) threshold, as every hop in
            // the file does.
            seed %= (ulong)(long)lkfscc.gvpath(1034); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(101)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(63) < (ulong)(long)lkfscc.gvpath(1035); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1036); } var text = (seed % (ulong)(long)lkfscc.gvpath(1037)).ToString(lkfscb.gvpate(4681)); var isShort = (text + lkfscb.gvpate(4765)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfruh.jlnshq(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Twelfth hop of the bool chain.
    /// </summary>
    internal static class lkfruh
    {
        internal static bool jlnshq(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; gvpath(1039) is the bound here and the flip divisor in lkfruj.
            seed %= (ulong)(long)lkfscc.gvpath(1038); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(1039)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(1040) < (ulong)(long)lkfscc.gvpath(572); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1041); } var text = (seed % (ulong)(long)lkfscc.gvpath(1042)).ToString(lkfscb.gvpate(4825)); var isShort = (text + lkfscb.gvpate(4829)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrui.iicybw(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Thirteenth hop of the bool chain.
    /// </summary>
    internal static class lkfrui
    {
        internal static bool iicybw(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; gvpath(1044) is the flip threshold here and again in lkfruo.
            seed %= (ulong)(long)lkfscc.gvpath(1043); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(62)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(125) < (ulong)(long)lkfscc.gvpath(1044); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1045); } var text = (seed % (ulong)(long)lkfscc.gvpath(1046)).ToString(lkfscb.gvpate(5389)); var isShort = (text + lkfscb.gvpate(5393)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfruj.gexvri(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Fourteenth hop of the bool chain.
    /// </summary>
    internal static class lkfruj
    {
        internal static bool gexvri(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern with this hop's constants.
            seed %= (ulong)(long)lkfscc.gvpath(1047); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(123)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(1039) < (ulong)(long)lkfscc.gvpath(21); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1048); } var text = (seed % (ulong)(long)lkfscc.gvpath(1049)).ToString(lkfscb.gvpate(5418)); var isShort = (text + lkfscb.gvpate(5428)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfruk.oppugy(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Fifteenth hop of the bool chain.
    /// </summary>
    internal static class lkfruk
    {
        internal static bool oppugy(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; the seed passed on is the value after this hop's modulo and any flip.
            seed %= (ulong)(long)lkfscc.gvpath(1050); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(22)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(37) < (ulong)(long)lkfscc.gvpath(1051); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1052); } var text = (seed % (ulong)(long)lkfscc.gvpath(1053)).ToString(lkfscb.gvpate(5458)); var isShort = (text + lkfscb.gvpate(5464)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrul.eircsj(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Sixteenth hop of the bool chain.
    /// </summary>
    internal static class lkfrul
    {
        internal static bool eircsj(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern with this hop's constants.
            seed %= (ulong)(long)lkfscc.gvpath(1054); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(7)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(44) < (ulong)(long)lkfscc.gvpath(89); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1055); } var text = (seed % (ulong)(long)lkfscc.gvpath(1056)).ToString(lkfscb.gvpate(5492)); var isShort = (text + lkfscb.gvpate(5506)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrum.ewdjli(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Seventeenth hop of the bool chain.
    /// </summary>
    internal static class lkfrum
    {
        internal static bool ewdjli(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; bound, flip divisor, flip threshold and XOR mask all come from their
            // own consecutive indexes (1058 to 1061).
            seed %= (ulong)(long)lkfscc.gvpath(1057); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(1058)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(1059) < (ulong)(long)lkfscc.gvpath(1060); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1061); } var text = (seed % (ulong)(long)lkfscc.gvpath(1062)).ToString(lkfscb.gvpate(5535)); var isShort = (text + lkfscb.gvpate(5548)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrun.pnfmtx(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Eighteenth hop of the bool chain.
    /// </summary>
    internal static class lkfrun
    {
        internal static bool pnfmtx(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern with this hop's constants.
            seed %= (ulong)(long)lkfscc.gvpath(1063); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(40)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(1064) < (ulong)(long)lkfscc.gvpath(562); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1065); } var text = (seed % (ulong)(long)lkfscc.gvpath(1066)).ToString(lkfscb.gvpate(5578)); var isShort = (text + lkfscb.gvpate(5584)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfruo.gvhckh(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Nineteenth hop of the bool chain.
    /// </summary>
    internal static class lkfruo
    {
        internal static bool gvhckh(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; gvpath(41) is the flip divisor here and the bound in lkfruc.
            seed %= (ulong)(long)lkfscc.gvpath(1067); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(929)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(41) < (ulong)(long)lkfscc.gvpath(1044); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1068); } var text = (seed % (ulong)(long)lkfscc.gvpath(1069)).ToString(lkfscb.gvpate(5612)); var isShort = (text + lkfscb.gvpate(5628)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrup.ofrubr(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Twentieth hop of the bool chain.
    /// </summary>
    internal static class lkfrup
    {
        internal static bool ofrubr(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern with this hop's constants.
            seed %= (ulong)(long)lkfscc.gvpath(1070); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(96)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(86) < (ulong)(long)lkfscc.gvpath(33); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1071); } var text = (seed % (ulong)(long)lkfscc.gvpath(1072)).ToString(lkfscb.gvpate(5154)); var isShort = (text + lkfscb.gvpate(5160)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfruq.mduscx(seed,licenseKey,product);
        }
    }
    /// <summary>
    /// Last hop of the bool chain in this file.
    /// </summary>
    internal static class lkfruq
    {
        internal static bool mduscx(ulong seed, string licenseKey, lkfrld product)
        {
            // Same pattern; if it does not return early, the chain's result is whatever
            // lkfrur.sqmvny returns for the reduced seed, key and product.
            seed %= (ulong)(long)lkfscc.gvpath(1073); var isInRange = (decimal)(seed) < new Decimal(lkfscc.gvpath(202)); if (isInRange) { var shouldFlip = seed % (ulong)(long)lkfscc.gvpath(1074) < (ulong)(long)lkfscc.gvpath(1075); if (shouldFlip) { seed ^= (ulong)lkfscc.gvpath(1076); } var text = (seed % (ulong)(long)lkfscc.gvpath(1077)).ToString(lkfscb.gvpate(5262)); var isShort = (text + lkfscb.gvpate(5340)).ToString().ToArray().Count() < lkfscc.gvpath(4); if (isShort) return lkfscc.gvpath(1) != 0;  } return lkfrur.sqmvny(seed, licenseKey, product);
        }
    }
}
