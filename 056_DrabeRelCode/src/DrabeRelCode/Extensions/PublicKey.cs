/*
 * Holds RSA key material tied to a license string. PublicKey carries modulus N, exponent E and
 * arrays of primes and exponents, while PrivateKey carries D and a CRT array. Both constructors
 * reject null arguments with ArgumentNullException and copy the arrays they receive. The array
 * getters return fresh copies, so arrays held or returned by callers cannot change an instance's
 * stored values. Single BigInteger values are stored and returned as they are; BouncyCastle's
 * BigInteger is immutable, so sharing them cannot alter the key.
 */
using System;
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
#pragma warning disable
    /// <summary>
    /// For ownership verification
    /// </summary>
    internal sealed class PublicKey
    {
        private readonly string license;
        private readonly BigInteger N;
        private readonly BigInteger E;
        /// <summary>
        /// Private and copied both in and out, so its length and contents stay as they were at
        /// construction.
        /// </summary>
        private readonly BigInteger[] PRIMES;
        private readonly BigInteger[] EXPONENTS;

        public PublicKey(string license, BigInteger N, BigInteger E, BigInteger[] PRIMES, BigInteger[] EXPONENTS)
        {
            // All checks run before any field is set, so a failing call builds no partial object.
            if (license == null) throw new ArgumentNullException(nameof(license));
            if (N == null) throw new ArgumentNullException(nameof(N));
            if (E == null) throw new ArgumentNullException(nameof(E));
            if (PRIMES == null) throw new ArgumentNullException(nameof(PRIMES));
            if (EXPONENTS == null) throw new ArgumentNullException(nameof(EXPONENTS));

            this.license = license;
            this.N = N;
            this.E = E;
            // Shallow copy: the array is new but its BigInteger elements are shared, and an empty
            // input gives an empty copy.
            this.PRIMES = new BigInteger[PRIMES.Length];
            Array.Copy(PRIMES, this.PRIMES, PRIMES.Length);
            this.EXPONENTS = new BigInteger[EXPONENTS.Length];
            Array.Copy(EXPONENTS, this.EXPONENTS, EXPONENTS.Length);
        }

        public string License
        {
            get
            {
                return license;
            }
        }

        /// <summary>
        /// RSA Public Key N block
        /// </summary>
        public BigInteger N_XMLBlock
        {
            get
            {
                return N;
            }
        }

        /// <summary>
        /// RSA Public Key E block
        /// </summary>
        public BigInteger E_XMLBlock
        {
            get
            {
                return E;
            }
        }

        /// <summary>
        /// RSA PRIMES block
        /// </summary>
        public BigInteger[] PRIMES_XMLBlock
        {
            get
            {
                // Each read allocates a new array, so writing into the result leaves PRIMES
                // unchanged.
                BigInteger[] copy = new BigInteger[PRIMES.Length];
                Array.Copy(PRIMES, copy, PRIMES.Length);
                return copy;
            }
        }

        /// <summary>
        /// RSA EXPONENTS block
        /// </summary>
        public BigInteger[] EXPONENTS_XMLBlock
        {
            get
            {
                BigInteger[] copy = new BigInteger[EXPONENTS.Length];
                Array.Copy(EXPONENTS, copy, EXPONENTS.Length);
                return copy;
            }
        }
    }

    /// <summary>
    /// For private-key license creation
    /// </summary>
    internal sealed class PrivateKey
    {
        private readonly string license;
        private readonly BigInteger D;
        private readonly BigInteger[] CRT;

        public PrivateKey(string license, BigInteger D, BigInteger[] CRT)
        {
            if (license == null) throw new ArgumentNullException(nameof(license));
            if (D == null) throw new ArgumentNullException(nameof(D));
            if (CRT == null) throw new ArgumentNullException(nameof(CRT));

            this.license = license;
            this.D = D;
            this.CRT = new BigInteger[CRT.Length];
            // CopyTo into a same-length array starting at index 0 copies every element, with the
            // same effect as the Array.Copy used in PublicKey.
            CRT.CopyTo(this.CRT, 0);
        }

        public string License
        {
            get
            {
                return license;
            }
        }

        /// <summary>
        /// RSA Private Key D block
        /// </summary>
        public BigInteger D_XMLBlock
        {
            get
            {
                return D;
            }
        }

        /// <summary>
        /// RSA Private Key CRT block
        /// </summary>
        public BigInteger[] CRT_XMLBlock
        {
            get
            {
                // A fresh copy on every read, as PublicKey's array getters do.
                BigInteger[] copy = new BigInteger[CRT.Length];
                Array.Copy(CRT, copy, CRT.Length);
                return copy;
            }
        }
    }
}
