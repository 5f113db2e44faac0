/*
 * Keeps a registry of elliptic-curve domain parameters, keyed by name and by OID. A nested holder
 * builds one curve from its prime, coefficients, order and cofactor, then attaches a base point
 * decoded from a string. DefineCurve fills three shared dictionaries together, so a name, its OID
 * and its holder stay linked. The lookup methods go from name to OID to holder, and return null
 * when a key is not registered.
 */
using System.Collections;
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnpik
    {
        /// <summary>
        /// The singleton is the only instance, because the constructor is private; callers reach it
        /// through Instance.
        /// </summary>
        internal class CurveHolder : upnouz
        {
            internal static readonly upnouz Instance = new CurveHolder();

            private CurveHolder()
            {
            }

            /// <summary>
            /// Builds the parameter bundle in a fixed order: first the numbers, then the curve from
            /// them, and last the base point, since decoding the point needs the finished curve.
            /// </summary>
            protected override upnouy yyaacg()
            {
                BigInteger p = FromHex(upnrhr.qvqupl("01234414142145214-2556400422003611GA17988A0FC11322970A430FD33EA3059447FB93A872H2I8J36747HDF8AC137I552A0B1A98K63F240F1415G52F42D0159L62258926GA917BAFBK-473Cda99d515f49454bJ19EBD6FE7291584--49313870IE558Af4b6a3dBK8FI7J0AAAAd6caLfD78251AC4CB0E612396E61K5B6F350IBI87C3JEA91J21BK39328190320B4dD37M611M3FC738FM3IF70LM1E751B12FD9F0DK2C412N1239553E2HD60Dc624aca2L7E441F1228c2K8JGBB7N7FBAL411N750624a2a-BAN-FI857C2H5O604BE2AH204L15NC05H413c80HC7168272FI94D8EK02L79O27C38a3a120H617MLb5183362GED3H56M41F34J07b28aa3H939N73ACBF7f63B31F12FC69C0C1B56ACCF5C4c196EAd85f763--50f0ef954HD2f42OO556001D154CDFB775914Ia88daf6dc9J468Md8ef04cHFJ0M045492f4Cd34LK326c9L95OOCJGE7B48aM611883df83985b2LJAF14G1a12833eJ9O4347185a2GA2OM418PN307Kd8IME1M2B18C1DD41b2D31K26CH52917a2Ad474F063389c7FC96CJ8K056fb42bM6DJ43bIb55fNHK-B15661F8FJ55IG11K97437EA34DL715E11A921891OLKI9103O4BPNJA58A4F5A240AcO96A63O50L9midiw751EE96A6150I4Fad8E928F55BK277EJ54209895CEE70c0BOH6932HC9F8CJa92D160E52G5H82D-KN7D32067DF717340F9e289OM8Re4Nk6353C38GFc18G5a45H48JLLOJ6E8c34778MM8C95693ALKA3FAIFAa01462NM87EE181D966HGIP5356C8432BA9JE0AHPPPlGd06JJ0JGK5fc2b72J8c916aciCJbN320Jb44cfPNMOb1eN7FGDF9173O159103H614118P189E96659da0EQJNGbb2JP269AJ1cF6255c8842Q2RObRRILe1b25587a5BImb8NBJkPaP58e1fb47b54-05f94-2f16-6cb6-68072d039RI5B04193C61A709D87405081F3I237797B2FP956F1a153340CLfi185d7DK045D821B871I7bGPO4b9d6d9b544bQUd0h6a-9847-1b45-BBDC-5a094P772e179JJV0I37H6586FPd1", 58528));
                BigInteger a = FromHex(upnrhr.qvqupl("141324Da1336140CDGCC89A28D10Gea9f896Ba31540Gee8f956Ba3", 59837));
                BigInteger b = FromHex(upnrhr.qvqupl("DfcAa2J1c19L5d4dJBG026f7io161DbKHe5b1ja-F573baa9e656c94---19g0---8I62hO4P7d22N86bQLUa6MK0c9825435Hec9d81Q24P1a7d8d156Aa75KWUaa16790KR85b666e000KVM06K1c3RS636PVR7d3c7KKa19f1cndO7bW9653182N796JOWcM49Wc3X687eHOaVSc-OJlac2d050e5baMX0cPM331cccJXb80Jb2L61282577047VPQcIPN1b341bS0f358a6NMfO4d3CVd646a6i727dN433K5014a64878KK87391PT9281S6ed76322eU4c58Na3dM0d787f1cj717863O5e5Qb70Z28JH97010P----81RTQfc50Ka2aZR4cc2d9TPfXb4-01c4OX885RWSV--8BV23WYT7affJVJNTNOKM3Kd------MJ------98a1407b5-083W9446LKP65QYUZ-f2414YJ74U898U5c41lPJEK3049PTU0------b9-07a1a286QR746839de2a289376fE90370c9P72KJcJad5FPMP197b1M2OO24R778aLKX6Q902QZ898986AR101Ia6VO33KLU6EO897T113RSW085dVd894466JRO622247m2c670d45902VXYc0c0215d13L191S-cc177SRXT269df20Mcdce8d4a4e73f157IdA65Xb5dd61e05E1b9KXUg3SP804eWb9da64d69SYX8aLK6b1452Jf2d2929QX387b013CVTV30RSOO3O0PUJVR91TQP51e32S9979VQ--023O7PXWO8cWc480a0TVV506d590RUS8--Ic46b5UXN46b5283aU1c7967c06So2eQ2U6P6496hcWVLTSXZ56Sce3937dR716ce01ea37341X928e705bRN46a53gChT651X1a4cdY1a1T3-d4b9bce0X-W011POXd8VX41263b3Q5cTNKf64ce2997EOOV7127U7DQU1b57f39IWO8f85b411W3WJX8f3MM65b1174dWXKMPMV9934NWW8PR3256-LYe927-430xPWThReQYaZd7eeVR3fUNO416h2c831OROL6f8e2337PP4118QW11PLOSSY9Pwc98e130Uh5Q1b17f112LMO4UR", 62733));
                // No seed is attached to these parameters.
                byte[] s = null;
                BigInteger n = FromHex(upnrhr.qvqupl("", 61464));
                // A cofactor of one means the group order n covers every point on the curve.
                BigInteger h = BigInteger.One;

                // ConfigureCurve hands the curve back unchanged, so the curve is built straight
                // from p, a, b, n and h.
                upnnhb curve = ConfigureCurve(new upnnhd(p, a, b, n, h));
                upnova g = ConfigureBasepoint(curve, upnrhr.qvqupl("", 62736));

                return new upnouy(curve, g, n, h, s);
            }
        }

        private static readonly IDictionary nameToOid = upnrcm.cidohf();

        private static readonly IDictionary oidToCurve = upnrcm.cidohf();

        private static readonly IDictionary oidToName = upnrcm.cidohf();

        private static upnova ConfigureBasepoint(upnnhb curve, string encodedPoint)
        {
            // The point string is turned into bytes first, and those bytes are then decoded
            // against the given curve.
            upnova encoding = new upnova(curve, upnncd.xusqjb(encodedPoint));
            upnniw.onhpjp(encoding.fltaxg);
            return encoding;
        }

        private static upnnhb ConfigureCurve(upnnhb curve)
        {
            return curve;
        }

        private static BigInteger FromHex(string hex)
        {
            // BouncyCastle's sign-and-magnitude constructor reads the decoded bytes as a
            // big-endian unsigned magnitude.
            return new BigInteger(upnrho.qvqupb(2), upnncd.xusqjb(hex));
        }

        /// <summary>
        /// Writes all three maps in one step, so every OID resolves both to a name and to a holder.
        /// Name keys pass through upnnar.fbjmvw, and cybrav applies the same call, so lookups match
        /// the stored key form.
        /// </summary>
        private static void DefineCurve(string name, upnotm oid, upnouz holder)
        {
            nameToOid.Add(upnnar.fbjmvw(name), oid);
            oidToName.Add(oid, name);
            oidToCurve.Add(oid, holder);
        }

        public static upnouy cybrat(string abpx)
        {
            upnotm oid = cybrav(abpx);
            // An unknown name yields null here, without a second lookup.
            return oid == null ? null : cybrau(oid);
        }

        public static upnouy cybrau(upnotm abpy)
        {
            upnouz ellipticCurve = (upnouz)oidToCurve[abpy];
            // When the OID has no holder, the result is null rather than an exception.
            return ellipticCurve == null ? null : ellipticCurve.vtsvuk;
        }

        public static upnotm cybrav(string abpz)
        {
            return (upnotm)nameToOid[upnnar.fbjmvw(abpz)];
        }

        public static string cybraw(upnotm abqa)
        {
            return (string)oidToName[abqa];
        }

        public static IEnumerable dtqagz
        {
            // Lists the registered names, taken from the OID-to-name map.
            get { return new upnncp(oidToName.Values); }
        }
    }
}
