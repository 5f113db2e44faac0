/*
 * Adapts a PKCS#11 private key to BouncyCastle's ISignatureFactory, so CMS signing can use a key
 * that stays on the token. The signer-info generator writes the bytes to be signed into a
 * MemoryStream made for each calculator. When it asks for the result, the HSM session signs those
 * bytes with the configured mechanism and key, and the signature is wrapped as an IBlockResult.
 * The session and key handle belong to the caller and must stay open until every calculator result
 * has been read.
 */
namespace Iron.BarCode.Extensions
{
    using Net.Pkcs11Interop.Common;
    using Net.Pkcs11Interop.HighLevelAPI;
    using Org.BouncyCastle.Asn1.Nist;
    using Org.BouncyCastle.Asn1;
    using Org.BouncyCastle.Asn1.X509;
    using Org.BouncyCastle.Crypto;
    using System.IO;

    // Signature calculator backed by an HSM private key (PKCS#11).
    internal class jfnmct : ISignatureFactory
    {
        private readonly ISession session;
        private readonly IObjectHandle privateKey;
        private readonly AlgorithmIdentifier algorithmIdentifier;
        private readonly CKM mechanism;                // PKCS#11 signing mechanism

        public jfnmct(ISession scqxeb, IObjectHandle scqxec, DerObjectIdentifier scqxed, CKM scqxee)
        {
            session = scqxeb;
            privateKey = scqxec;
            // The algorithm identifier carries explicit NULL parameters, and AlgorithmDetails
            // reports it for the signer info.
            algorithmIdentifier = new AlgorithmIdentifier(scqxed, DerNull.Instance);
            mechanism = scqxee;
        }

        public object AlgorithmDetails => algorithmIdentifier;

        public IStreamCalculator CreateCalculator()
        {
            // Captured data is the bytes to sign; computed on GetResult via the HSM call.
            MemoryStream buffer = new MemoryStream();

            // The collected bytes go to the token unhashed, so any hashing is left to the
            // mechanism. Each GetResult call runs a new Sign over whatever the buffer holds at
            // that moment.
            return new HsmSignatureBlockResult(
                buffer,
                () =>
                {
                    IMechanism signMechanism = session.Factories.MechanismFactory.Create(mechanism);
                    byte[] data = buffer.ToArray();
                    return session.Sign(signMechanism, privateKey, data);
                });
        }

        // Stream calculator that captures the bytes to sign and signs them on GetResult.
        private sealed class HsmSignatureBlockResult : IStreamCalculator
        {
            private readonly MemoryStream buffer;
            private readonly System.Func<byte[]> signatureFunc;

            public HsmSignatureBlockResult(MemoryStream stream, System.Func<byte[]> computeSignature)
            {
                buffer = stream;
                signatureFunc = computeSignature;
            }

            public Stream Stream => buffer;
            public object GetResult() => new HsmSignature(signatureFunc.Invoke());
        }

        private sealed class HsmSignature : IBlockResult
        {
            private readonly byte[] value;
            public HsmSignature(byte[] signature) => value = signature;

            /// <summary>
            /// Returns a copy, so a caller that changes the array cannot alter the stored
            /// signature.
            /// </summary>
            public byte[] Collect() => (byte[])value.Clone();

            public int Collect(byte[] scqxeb, int scqxec)
            {
                if (scqxeb == null)
                    throw new System.ArgumentNullException(jfnmfl.imlbnm(49943));
                if (scqxec < 0 || scqxec > scqxeb.Length)
                    throw new System.ArgumentOutOfRangeException(jfnmfl.imlbnm(49958));
                // Example: a 256-byte signature at offset 50 in a 300-byte array has only 250
                // bytes of room, so this throws and nothing is copied.
                if (scqxeb.Length - scqxec < value.Length)
                    throw new System.ArgumentException(jfnmfl.imlbnm(49980));

                System.Buffer.BlockCopy(value, 0, scqxeb, scqxec, value.Length);
                return value.Length;
            }
        }
    }
}
