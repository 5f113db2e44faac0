/*
 * Holds a public key record made of the raw key text, a big integer Y and an array of
 * fingerprints. The constructor copies the fingerprint array, and the FingerPrints getter returns
 * a fresh copy on each read. As a result, the caller's array and any copy handed out cannot change
 * the stored values.
 */
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities;

namespace DrabeRelCode.Extensions
{
    internal sealed class DsaPublicKey
    {
        private readonly string publicKeyData;
        private readonly BigInteger y;
        private readonly BigInteger[] fingerPrints;

        public DsaPublicKey(string publicKeyData, BigInteger y, BigInteger[] fingerPrints)
        {
            shyeod.lfvijv(publicKeyData, shyhme.dpdmfv("", 60257));
            shyeod.lfvijv(y, shyhme.dpdmfv("", 61248));
            shyeod.lfvijv(fingerPrints, shyhme.dpdmfv("", 60232));

            this.publicKeyData = publicKeyData;
            this.y = y;
            // Copying into a new array keeps later writes to the caller's array from reaching this
            // object.
            this.fingerPrints = new BigInteger[fingerPrints.Length];
            fingerPrints.CopyTo(this.fingerPrints, 0);
        }

        public string PublicKeyData
        {
            get { return this.publicKeyData; }
        }

        public BigInteger Y
        {
            get { return this.y; }
        }

        public BigInteger[] FingerPrints
        {
            get
            {
                // An empty stored array gives an empty copy.
                BigInteger[]
                    tmp = new BigInteger[this.fingerPrints.Length];
                {
                    System.Array.Copy(this.fingerPrints, tmp, this.fingerPrints.Length);
                }
                return tmp;
            }
        }
    }
}
