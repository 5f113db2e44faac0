/*
 * Builds three shared shyeny values once and exposes them through read-only static fields. Each
 * value is made from three BouncyCastle BigIntegers, parsed from strings returned by shyhme.dpdmfv
 * using the radix from shyhmb.dpdmfl(74), plus a flag.
 */
using IronCode.cmkpaf;
using IronCode.dacnwj;
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class VerificationKeys
    {
        /// <summary>
        /// The runtime runs this constructor before any field is first read, so First, Second and
        /// Third are always set when used.
        /// </summary>
        static VerificationKeys()
        {
            // The last argument is true only when shyhmb.dpdmfl(2) returns nonzero.
            First = new shyeny(new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 62718), shyhmb.dpdmfl(74)), new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 59318), shyhmb.dpdmfl(74)), new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 62777), shyhmb.dpdmfl(74)), shyhmb.dpdmfl(2) != 0);
            Second = new shyeny(new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 58145), shyhmb.dpdmfl(74)), new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 58598), shyhmb.dpdmfl(74)), new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 60268), shyhmb.dpdmfl(74)), shyhmb.dpdmfl(2) != 0);
            Third = new shyeny(new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 63671), shyhmb.dpdmfl(74)), new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 60377), shyhmb.dpdmfl(74)), new Org.BouncyCastle.Math.BigInteger(shyhme.dpdmfv("", 62307), shyhmb.dpdmfl(74)), shyhmb.dpdmfl(2) != 0);
        }
        public static readonly shyeny First;
        public static readonly shyeny Second;
        public static readonly shyeny Third;
    }
}
