/*
 * Holds raw public key text and a big integer Y as read-only values. Unlike the other key classes,
 * its constructor stores both arguments without passing them to shyeod.lfvijv.
 */
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities;

namespace DrabeRelCode.Extensions
{
    internal sealed class SkPublicKey
    {
        private readonly string publicKeyData;
        private readonly BigInteger y;

        public SkPublicKey(string publicKeyData, BigInteger y)
        {
            this.publicKeyData = publicKeyData;
            this.y = y;
        }

        public string PublicKeyData
        {
            get { return publicKeyData; }
        }

        public BigInteger Y
        {
            get { return y; }
        }
    }
}
