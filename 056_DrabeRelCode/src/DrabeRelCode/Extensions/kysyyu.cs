/*
 * Chooses one of five curve-definition types from a key-size enum value, or from the byte length
 * of an encoded private or public key, and defines four of those types. Each curve class does all
 * its work in its constructor: it builds an encoded value, a curve object, domain parameters and
 * an identifier string. It then exposes them through read-only properties, alongside a fixed
 * key-size value. Curve112 assembles its curve from separate numbers, while the others take every
 * part from one loaded parameter set. Each factory call constructs a new instance, so this setup
 * work runs again on every call.
 */
using System;

namespace DrabeRelCode.Extensions
{
    static internal class EcdsaCurveFactory
    {
        /// <summary>
        /// Maps each of the five enum values to a new instance. Any other value, such as an integer
        /// cast to the enum outside its defined members, falls to the default branch and throws
        /// ArgumentException.
        /// </summary>
        public static kysxxy FromKeySize(Torsavex.Licensing.ECDsaKeySize keySize)
        {
            switch (keySize)
            {
                case Torsavex.Licensing.ECDsaKeySize.KeySize112bit:
                    return new Curve112();
                case Torsavex.Licensing.ECDsaKeySize.KeySize192bit:
                    return new Curve192();
                case Torsavex.Licensing.ECDsaKeySize.KeySize256bit:
                    return new Curve256();
                case Torsavex.Licensing.ECDsaKeySize.KeySize384bit:
                    return new Curve384();
                case Torsavex.Licensing.ECDsaKeySize.KeySize521bit:
                    return new kysxye();
                default:
                    throw new ArgumentException(kysykl.gknwmm("282d1d797513f7cd8f70e1e4200632b41ec33ca9cf1cda7d", 401));
            }
        }

        /// <summary>
        /// Selection rests on length alone, within five-byte inclusive windows, and the key's
        /// contents are never examined. For example, a 162-byte array falls in 160 to 164 and
        /// yields Curve256, while a 100-byte array matches no window and throws. A null array fails
        /// at keyData.Length before any check.
        /// </summary>
        public static kysxxy FromPrivateKey(byte[] keyData)
        {
            var length = keyData.Length;

            if (length >= 78 && length <= 82) return new Curve112();
            if (length >= 120 && length <= 124) return new Curve192();
            if (length >= 160 && length <= 164) return new Curve256();
            if (length >= 224 && length <= 228) return new Curve384();
            // The windows do not overlap, so the order of these checks cannot change which type is
            // returned.
            if (length >= 272 && length <= 276) return new kysxye();

            // The rejected length is formatted into the exception message, so the caller sees the
            // size that failed to match.
            throw new ArgumentException(string.Format(kysykl.gknwmm("01b1b5b5f4bac6e4ecde136505ef4880ad121f781a1fa24ffa94758f62b38e1a98d41c055441913880503f8e7521bbeb6f77cc0d19513bfb69ecf1f4d9403de80", 60800), length));
        }

        /// <summary>
        /// The public-key windows differ from the private-key ones, so the same length can succeed
        /// here and fail there. A 128-byte array gives Curve256 here but throws in FromPrivateKey,
        /// whose nearest windows are 120 to 124 and 160 to 164.
        /// </summary>
        public static kysxxy FromPublicKey(byte[] keyData)
        {
            var length = keyData.Length;

            if (length >= 68 && length <= 72) return new Curve112();
            if (length >= 94 && length <= 98) return new Curve192();
            if (length >= 126 && length <= 130) return new Curve256();
            if (length >= 172 && length <= 176) return new Curve384();
            if (length >= 186 && length <= 190) return new kysxye();

            throw new ArgumentException(string.Format(kysykl.gknwmm("5d70b9d5ba6180d4e2a3a00cb548e45eae2ba239582040f8ffe23355b96a400628fed5436bdac75f93d1a43c5616b6181b73e9e7603ff90be9b7945433c41754", 63210), length));
        }
    }

    sealed internal class Curve112 : kysxxy
    {
        /// <summary>
        /// All four fields are assigned only in the constructor, so each instance's values stay
        /// fixed after construction.
        /// </summary>
        private byte[] encoded;
        private kysyby curve;
        private kysyfj domainParameters;
        private string identifier;

        /// <summary>
        /// The key size is a constant per class rather than derived from the parameters, and it
        /// matches the case that selects this class in FromKeySize.
        /// </summary>
        public Torsavex.Licensing.ECDsaKeySize ybcluo { get { return Torsavex.Licensing.ECDsaKeySize.KeySize112bit; } }
        public byte[] ybclup { get { return encoded; } }
        public kysyby ybcluq { get { return curve; } }
        public kysyfj ybclur { get { return domainParameters; } }
        public string ybclus { get { return identifier; } }

        public Curve112()
        {
            encoded = kysycw.ujucdw(new kysybw(kysykl.gknwmm("282d1d797513f7cd8f70e1e4200632b41ec33ca9cf1cda7c", 401)));
            kysybw prime, coefficientA, coefficientB, order;
            kysycf generator;
            // Each of the three numbers is parsed with a second argument of 66. The assignments
            // inside the argument list keep them in locals, although only the resulting curve is
            // stored in a field.
            curve = new kysyca(prime = new kysybw(kysykl.gknwmm("ce8b6c157709f7fe7d9c0909ed0a82637d237f2d3919408e588d91", 402), 66), coefficientA = new kysybw(kysykl.gknwmm("dcf717b285968cf7d854ea8cd401a76d4374ba3c02952153955fee", 403), 66), coefficientB = new kysybw(kysykl.gknwmm("037e2c838b9a98f1519f875aa64ff71fddb7bd9e54a8f448c21c8b", 404), 66));
            // The generator is obtained by curve.ueprdx from bytes produced by kysydl.ktegme, so
            // this step needs the curve built on the previous line. The generator and the order
            // number are then bundled with the curve into the domain parameters.
            domainParameters = new kysyfj(curve, generator = curve.ueprdx(kysydl.ktegme(kysykl.gknwmm("b46963bf56e69543b197d43aa7cf6028df6e738b33b7391b713d2b", 405))), order = new kysybw(kysykl.gknwmm("763916f5f3f9513debad513a952e93c7cc151582544dce2a2c15c5", 406), 66));
            identifier = kysykl.gknwmm("01299f15dbb16ec5547e219359e03455488f8cf612401807cbc14057bc7f5e6442d3ab77df652d1b41129888d46c8c94642bc4e470f7ff4cd4", 407);
        }
    }

    sealed internal class Curve192 : kysxxy
    {
        private byte[] encoded;
        private kysyby curve;
        private kysyfj domainParameters;
        private string identifier;

        public Torsavex.Licensing.ECDsaKeySize ybcluo { get { return Torsavex.Licensing.ECDsaKeySize.KeySize192bit; } }
        public byte[] ybclup { get { return encoded; } }
        public kysyby ybcluq { get { return curve; } }
        public kysyfj ybclur { get { return domainParameters; } }
        public string ybclus { get { return identifier; } }

        public Curve192()
        {
            encoded = kysycw.ujucdw(new kysybw(kysykl.gknwmm("481aca43c7219062cb4c6720d6fae413284b567e063180c0", 408)));
            // The whole parameter set comes from one call. Its royblq part is both stored as curve
            // and passed first to kysyfj, so the curve property and the domain parameters share
            // that same object.
            var parameters = kysyjx.aqtnns(kysykl.gknwmm("c57aa3022010546ad167a11fbe7bd099a0ba6a3dedc446471ccfa94b7962b0ed62636c642fcbea6ec4ec98b72d327f0bd4c0d044e349803fff3f6a2e0dae4dbe6519eb3f", 409));
            curve = parameters.royblq;
            // The four parts of the loaded set are passed in order to build the domain parameters,
            // rather than using the loaded object directly.
            domainParameters = new kysyfj(parameters.royblq, parameters.royblr, parameters.roybls, parameters.royblt);
            identifier = kysykl.gknwmm("e5eff236d31cd602c4076c652da88c3197f72544d6905169ccfa94b7962b0ed62636c642fcbea6ec4ec98b72d327f0bd4c0d044e349803fff3f6a2e0dae4dbe6519eb3f", 410);
        }
    }

    sealed internal class Curve256 : kysxxy
    {
        private byte[] encoded;
        private kysyby curve;
        private kysyfj domainParameters;
        private string identifier;

        public Torsavex.Licensing.ECDsaKeySize ybcluo { get { return Torsavex.Licensing.ECDsaKeySize.KeySize256bit; } }
        public byte[] ybclup { get { return encoded; } }
        public kysyby ybcluq { get { return curve; } }
        public kysyfj ybclur { get { return domainParameters; } }
        public string ybclus { get { return identifier; } }

        public Curve256()
        {
            encoded = kysycw.ujucdw(new kysybw(kysykl.gknwmm("99a9dc4ebd42ece4a755107f22dc0f26e911d90664b38bf3", 411)));
            var parameters = kysyjx.aqtnns(kysykl.gknwmm("e1b5cd8df89070889dca4de3a13e0f14538099f26330cebabb935bd364103c24d1feaa424dd287fd357b76ab73c6ace755d5ab225bd0bc16de3c9e3f0f84a0fe", 412));
            curve = parameters.royblq;
            domainParameters = new kysyfj(parameters.royblq, parameters.royblr, parameters.roybls, parameters.royblt);
            identifier = kysykl.gknwmm("ca07a1d70a5e5b645651d2d20f3993b56aec0b0a6204881bcfc3f566344df81836cf4bd38b36bd5382c5a4488b4f9b575187103ae7191fd89a1c187cae33f7f1", 413);
        }
    }

    sealed internal class Curve384 : kysxxy
    {
        private byte[] encoded;
        private kysyby curve;
        private kysyfj domainParameters;
        private string identifier;

        public Torsavex.Licensing.ECDsaKeySize ybcluo { get { return Torsavex.Licensing.ECDsaKeySize.KeySize384bit; } }
        public byte[] ybclup { get { return encoded; } }
        public kysyby ybcluq { get { return curve; } }
        public kysyfj ybclur { get { return domainParameters; } }
        public string ybclus { get { return identifier; } }

        public Curve384()
        {
            // Unlike Curve192 and Curve256, this big number is parsed with a second argument of
            // 66, as the Curve112 numbers are.
            encoded = kysycw.ujucdw(new kysybw(kysykl.gknwmm("99a9dc4ebd42ece4a755107f22dc0f26de11970673f884d4", 414), 66));
            var parameters = kysyjx.aqtnns(kysykl.gknwmm("a14844661a052df7d976dd4a6504e55c91bc30eda3f290e47f75da58bc9cfa565704b5ec174b9d9b71120cc6cf45c6dc0ec52b225cb78d28d6bac39fa2947d471b4cd9541950bd2a7c7459154b8d4a326d8af95fb319b9adb3a87684b679dece45480258b4f8ae37c6ee9afdbb6bed7f542a151275ff3d9af6930c4f8e3064e3f", 415));
            curve = parameters.royblq;
            domainParameters = new kysyfj(parameters.royblq, parameters.royblr, parameters.roybls, parameters.royblt);
            identifier = kysykl.gknwmm("b482660ea30a0b67d7adceb701ac2a8b720aa4536a8c87da7a24f42698e42bf797b5e6e1d070471c29fa1e85e446725a3800163fc4a25fa653cc8dae8c52c7c59e5a6fae90ebc75de67d5eb89065ddd36e028e008b85dcc3ed0c559515f6f0443bcd618c20ddc2b02be5ab76055dc7a8081191467f9c48ef37599320fc8bf71", 416);
        }
    }
}
