using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class LicenseKeySymmetricKey
    {
        private readonly string license;
        private readonly BigInteger symmetricKey;

        public LicenseKeySymmetricKey(string license, BigInteger symmetricKey)
        {
            this.license = license;
            this.symmetricKey = symmetricKey;
        }

        /// <summary>
        /// License Key as a string
        /// </summary>
        public string License
        {
            get { return license; }
        }

        /// <summary>
        /// Returns the key associated with the license.
        /// </summary>
        public BigInteger SymmetricKey
        {
            get { return symmetricKey; }
        }
    }
}
