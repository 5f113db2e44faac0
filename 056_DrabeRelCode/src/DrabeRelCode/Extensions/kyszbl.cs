/*
 * Builds seven static kyszbk values, each from a pair of texts named modulus and exponent, once
 * when the class is first used. Each text comes from kytdko.bpqyoa, is turned into a BouncyCastle
 * BigInteger by ParseNumber, and CreateKey joins each pair into a kyszbk. Callers read only the
 * seven public fields.
 */
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class kyszbl
    {
        /// <summary>
        /// Keys 1 to 3 get their exponent text from the same call, as do keys 4 to 6, so within
        /// each group only the modulus text differs.
        /// </summary>
        private static readonly string key1ModulusText = kytdko.bpqyoa("(~", 60498);

        private static readonly string key1ExponentText = kytdko.bpqyoa("(~", 60004);

        public static readonly kyszbk hdmhds;

        private static readonly string key2ModulusText = kytdko.bpqyoa("(~", 58505);

        private static readonly string key2ExponentText = kytdko.bpqyoa("(~", 60004);

        public static readonly kyszbk hdmhdv;

        private static readonly string key3ModulusText = kytdko.bpqyoa("(~", 59314);

        private static readonly string key3ExponentText = kytdko.bpqyoa("(~", 60004);

        public static readonly kyszbk hdmhdy;

        private static readonly string key4ModulusText = kytdko.bpqyoa("(~", 58279);

        private static readonly string key4ExponentText = kytdko.bpqyoa("(~", 63511);

        public static readonly kyszbk hdmheb;

        private static readonly string key5ModulusText = kytdko.bpqyoa("(~", 63624);

        private static readonly string key5ExponentText = kytdko.bpqyoa("(~", 63511);

        public static readonly kyszbk hdmhee;

        private static readonly string key6ModulusText = kytdko.bpqyoa("(~", 59483);

        private static readonly string key6ExponentText = kytdko.bpqyoa("(~", 63511);

        public static readonly kyszbk hdmheh;

        private static readonly string key7ModulusText = kytdko.bpqyoa("(~", 58114);

        private static readonly string key7ExponentText = kytdko.bpqyoa("(~", 62162);

        public static readonly kyszbk hdmhek;

        /// <summary>
        /// Passes the result of kytdkl.bpqynq(2) and the result of kysytg.cegdlc on the text to the
        /// BigInteger constructor.
        /// </summary>
        private static Org.BouncyCastle.Math.BigInteger ParseNumber(
            string encoded)
        {
            return new Org.BouncyCastle.Math.BigInteger(kytdkl.bpqynq(2), 
                kysytg.cegdlc(encoded));
        }

        /// <summary>
        /// The modulus is always the first constructor argument and the exponent the second.
        /// </summary>
        private static kyszbk CreateKey(
            string modulusText, 
            string exponentText)
        {
            return new kyszbk(
                ParseNumber(modulusText), 
                ParseNumber(exponentText));
        }

        /// <summary>
        /// Field initializers run in text order before this body, so all fourteen texts are set
        /// before any CreateKey call. If one parse throws, the type fails to initialize and stays
        /// unusable for the rest of the process.
        /// </summary>
        static kyszbl()
        {

            hdmhds = CreateKey(
                key1ModulusText, 
                key1ExponentText);
            hdmhdv = CreateKey(
                key2ModulusText, 
                key2ExponentText);
            hdmhdy = CreateKey(
                key3ModulusText, 
                key3ExponentText);
            hdmheb = CreateKey(
                key4ModulusText, 
                key4ExponentText);
            hdmhee = CreateKey(
                key5ModulusText, 
                key5ExponentText);
            hdmheh = CreateKey(
                key6ModulusText, 
                key6ExponentText);
            hdmhek = CreateKey(
                key7ModulusText, 
                key7ExponentText);
        }
    }
}
