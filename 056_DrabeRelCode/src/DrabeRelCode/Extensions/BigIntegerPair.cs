/*
 * Holds two BouncyCastle BigInteger values as an immutable pair, set once by the constructor and
 * read back through First and Second.
 */
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class BigIntegerPair
    {
        private readonly BigInteger first;
        private readonly BigInteger second;

        /// <summary>
        /// Arguments are stored as given with no null check, so either property may return null.
        /// </summary>
        public BigIntegerPair(BigInteger firstValue, BigInteger secondValue)
        {
            this.first = firstValue;
            this.second = secondValue;
        }

        public BigInteger Second
        {
            get { return this.second; }
        }

        public BigInteger First
        {
            get { return this.first; }
        }
    }
}
