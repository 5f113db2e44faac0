using System;
using System.IO;
using System.Linq;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// A wrapper for the Pkcs11 API (Such as a USB token) that implements the BouncyCastle ISignatureFactory and IStreamCalculator interfaces
    /// </summary>
    internal class Pkcs11SignatureFactory : ISignatureFactory 
    {
        private readonly ISession session;
        private readonly IObjectHandle privateKey;
        private readonly AlgorithmIdentifier algorithm;
        private readonly CKM mechanism;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session">The active Pkcs11 session</param>
        /// <param name="privateKey">The handle of the private key on the token</param>
        /// <param name="algorithm">The hash algorithm identifier OID</param>
        /// <param name="mechanism">The Pkcs11 mechanism to use for signing</param>
        public Pkcs11SignatureFactory(ISession session,IObjectHandle privateKey,DerObjectIdentifier algorithm,CKM mechanism)
        {
            this.session = session;
            this.privateKey = privateKey;
            // The OID is wrapped with NULL parameters, which is the usual encoding for these
            // algorithm identifiers.
            this.algorithm = new AlgorithmIdentifier(algorithm, DerNull.Instance);
            this.mechanism = mechanism;
        }

        /// <summary>
        /// Get the algorithm details
        /// </summary>
        public object AlgorithmDetails => algorithm;

        /// <summary>
        /// Create the calculator
        /// </summary>
        /// <returns></returns>
        public IStreamCalculator CreateCalculator()
        {
            var stream = new MemoryStream();
            // The bytes are only collected here; the token is not asked to sign until GetResult
            // runs, and the whole buffered content is signed in one call.
            return new Pkcs11SignatureFactory.SignatureCalculator(stream, () =>
            {
                // When we are done writing the data, we create the signature with the Pkcs11 library
                var mechanismObj = session.Factories.MechanismFactory.Create(mechanism);
                // The token applies the mechanism itself, so the mechanism must match the hash OID
                // given in the constructor.
                var signature = session.Sign(mechanismObj, privateKey, stream.ToArray());
                return signature;
            });
        }

        private sealed class SignatureCalculator(MemoryStream output,Func<byte[]> sign):IStreamCalculator {
            private readonly MemoryStream stream = output;
            private readonly Func<byte[]> signer = sign;

            public Stream Stream => stream;

            public object GetResult()
            {
                return new Pkcs11SignatureFactory.SignatureResult(signer());
            }
        }

        private sealed class SignatureResult:IBlockResult {
            private readonly byte[] signature;

            public SignatureResult(byte[] signature)
            {
                this.signature = signature;
            }

            public byte[] Collect()
            {
                // A copy is returned so callers cannot change the stored signature.
                return (byte[])signature.Clone();
            }

            public int Collect(byte[] destination,int offset)
            {
                if (destination == null) throw new ArgumentNullException(orrbkm.jcomod(15485));
                // An offset equal to the destination length passes this check, and the following
                // length check then rejects any non-empty signature.
                if (offset < orrbkn.jcomog(1) || offset > destination.Length) throw new ArgumentOutOfRangeException(orrbkm.jcomod(15433));
                if (destination.Length - offset < signature.Length) throw new ArgumentException(orrbkm.jcomod(15424));

                Buffer.BlockCopy(signature,orrbkn.jcomog(1),destination,offset,signature.Length);
                return signature.Length; // Number of bytes written
            }
        }
    }
}
