/*
 * Keeps three shared, read-only wbbnfw objects, each built once from three BigIntegers and a flag.
 * Each BigInteger parses the string returned by wbbqea.ivdtrb in the radix given by
 * wbbqdx.ivdtqr(78), and the flag is true when wbbqdx.ivdtqr(2) returns nonzero.
 */
#pragma warning disable 1591

using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class NistNamedCurves
    {
        /// <summary>
        /// The three numbers and the flag go to the wbbnfw constructor by position, so reordering
        /// them changes which parameter each one fills.
        /// </summary>
        public static readonly wbbnfw FirstCurve
            = new wbbnfw(
                new BigInteger(wbbqea.ivdtrb("DB681BCD4857A4B88574DAFD946995F40CD5CFCC111417FF", 61866), wbbqdx.ivdtqr(78)),
                new BigInteger(wbbqea.ivdtrb("F53BC8DF159E77BAE62A79D3ECC659EFBCDF802899A8AB35", 57816), wbbqdx.ivdtqr(78)),
                new BigInteger(wbbqea.ivdtrb("DBD8BE457116AE84EE399CD86B02AFF211BF67DE209B3BB2", 60004), wbbqdx.ivdtqr(78)),
                wbbqdx.ivdtqr(2) != 0);

        public static readonly wbbnfw SecondCurve
            = new wbbnfw(
                new BigInteger(wbbqea.ivdtrb("8E266763DAED925E0436B873D10A6FFF29F71A9CEE5BB14F9592F0EAB9BDAE480FDCAC8E387E2FBFB7A0ADEA40E17F5B", 59952), wbbqdx.ivdtqr(78)),
                new BigInteger(wbbqea.ivdtrb("F7C6108010C0CC1CD76BD4B0DFAAD22E82A2F5A13AAAA3C0F9BC40697B5B9E95AC0E0AAB104FEDE970FCEA8FEF0334BB", 59032), wbbqdx.ivdtqr(78)),
                new BigInteger(wbbqea.ivdtrb("8E266763DAED925E0436B873D0C0B64AB91A871DE71693E03D667AA0BF455FD6559CC42DD2E9EE03F91B3847F397750", 58371), wbbqdx.ivdtqr(78)),
                wbbqdx.ivdtqr(2) != 0);

        public static readonly wbbnfw ThirdCurve = new wbbnfw(
            new BigInteger(wbbqea.ivdtrb("6B17D1F2E12C4247F8BCE6E563A440F277037D812DEB33A0F4A13945D898C296", 60439), wbbqdx.ivdtqr(78)),
            new BigInteger(wbbqea.ivdtrb("FFFFFFFF00000001000000000000000000000000FFFFFFFFFFFFFFFFFFFFFFFF", 63180), wbbqdx.ivdtqr(78)),
            new BigInteger(wbbqea.ivdtrb("4FE342E2FE1A7F9B8EE7EB4A7C0F9E162BCE33576B315ECECBB6406837BF51F5", 58197), wbbqdx.ivdtqr(78)),
            wbbqdx.ivdtqr(2) != 0);

        /// <summary>
        /// Even though it is empty, an explicit static constructor removes beforefieldinit, so the
        /// field initializers above run in textual order on first access to the class.
        /// </summary>
        static NistNamedCurves()
        {
        }
    }
}
