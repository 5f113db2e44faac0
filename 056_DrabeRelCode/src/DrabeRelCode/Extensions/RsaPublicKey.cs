/*
 * Holds a public key record with its raw text, an exponent, a modulus and two big-integer arrays:
 * fingerprints and moduli. Each argument is passed to shyeod.lfvijv before it is stored. Both
 * arrays are copied in the constructor and cloned on every read, so callers never share the stored
 * arrays.
 */
using Org.BouncyCastle.Crypto.IO;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities;

namespace DrabeRelCode.Extensions
{
    internal sealed class RsaPublicKey
    {
        private readonly string publicKeyData;
        private readonly BigInteger exponent;
        private readonly BigInteger modulus;
        private readonly BigInteger[] fingerPrints;
        private readonly BigInteger[] moduli;

        public RsaPublicKey(string publicKeyData, BigInteger exponent, BigInteger modulus, BigInteger[] fingerPrints, BigInteger[] moduliBits)
        {
            shyeod.lfvijv(publicKeyData, shyhme.dpdmfv("", 58331));
            shyeod.lfvijv(exponent, shyhme.dpdmfv("", 60117));
            shyeod.lfvijv(modulus, shyhme.dpdmfv("", 62625));
            shyeod.lfvijv(fingerPrints, shyhme.dpdmfv("", 63622));
            shyeod.lfvijv(moduliBits, shyhme.dpdmfv("", 61839));

            this.publicKeyData = publicKeyData;
            this.exponent = exponent;
            this.modulus = modulus;
            this.fingerPrints = new BigInteger[fingerPrints.Length];
            System.Array.Copy(fingerPrints, this.fingerPrints, fingerPrints.Length);
            // The moduliBits argument is stored as the moduli field and read back through Moduli.
            // The two arrays are copied separately, with no check that their lengths match.
            this.moduli = new BigInteger[moduliBits.Length];
            System.Array.Copy(moduliBits, this.moduli, moduliBits.Length);
        }

        public string PublicKeyData
        {
            get { return this.publicKeyData; }
        }

        public BigInteger Exponent
        {
            get { return this.exponent; }
        }

        public BigInteger Modulus
        {
            get { return this.modulus; }
        }

        public BigInteger[] FingerPrints
        {
            // Clone makes a shallow copy, which is enough because BouncyCastle BigInteger values
            // cannot be changed.
            get { return (BigInteger[])this.fingerPrints.Clone(); }
        }

        public BigInteger[] Moduli
        {
            get { return (BigInteger[])this.moduli.Clone(); }
        }
    }
}
