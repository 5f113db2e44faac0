/*
 * Adapts a PKCS#11 private key to BouncyCastle's ISignatureFactory, so the CMS generator can sign
 * while the key stays on the token. Each CreateCalculator call gives BouncyCastle a fresh
 * MemoryStream to write the bytes to be signed into. When GetResult is called, the buffered bytes
 * go to the token in a single Sign call on the shared session, and the signature is wrapped as an
 * IBlockResult. The session and key handle are borrowed from the caller, not opened or closed
 * here.
 */
using System.IO;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Net.Pkcs11Interop.Common;
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal class cntify : ISignatureFactory
    {
        private readonly ISession afupjz;
        private readonly IObjectHandle afupka;
        private readonly AlgorithmIdentifier afupkb;
        private readonly CKM afupkc;

        public cntify(ISession session, IObjectHandle privateKeyHandle, DerObjectIdentifier hashAlgorithm, CKM signatureMechanism)
        {
            afupjz = session;
            afupka = privateKeyHandle;
            // BouncyCastle receives the hash OID with NULL parameters as AlgorithmDetails; the
            // PKCS#11 mechanism separately decides how the token signs.
            afupkb = new AlgorithmIdentifier(hashAlgorithm, DerNull.Instance);
            afupkc = signatureMechanism;
        }

        public object AlgorithmDetails => afupkb;

        public IStreamCalculator CreateCalculator()
        {
            var signingStream = new MemoryStream();
            return new PKCS11SigningStream(signingStream, () =>
            {
                // The mechanism is created only when the result is requested, so the token is not
                // touched until all data has been written to the stream.
                IMechanism mechanism = afupjz.Factories.MechanismFactory.Create(afupkc);
                byte[] dataToSign = signingStream.ToArray();
                return afupjz.Sign(mechanism, afupka, dataToSign);
            });
        }

        private sealed class PKCS11SigningStream : IStreamCalculator
        {
            private readonly MemoryStream dnqofh;
            private readonly Func<byte[]> dnqofi;

            public PKCS11SigningStream(MemoryStream dataStream, Func<byte[]> signFunction)
            {
                dnqofh = dataStream;
                dnqofi = signFunction;
            }

            public Stream Stream => dnqofh;

            public object GetResult()
            {
                return new PKCS11SigningResult(dnqofi());
            }
        }

        private sealed class PKCS11SigningResult : IBlockResult
        {
            private readonly byte[] kjhrti;

            public PKCS11SigningResult(byte[] signature)
            {
                kjhrti = signature;
            }

            public byte[] Collect()
            {
                return (byte[])kjhrti.Clone();
            }

            public int Collect(byte[] destination, int offset)
            {
                if (destination == null)
                {
                    throw new ArgumentNullException(nameof(destination));
                }

                if (offset < 0 || offset > destination.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(offset));
                }

                // Example: a 300-byte buffer at offset 50 leaves 250 bytes, so a 256-byte
                // signature throws here before anything is copied.
                if (destination.Length - offset < kjhrti.Length)
                {
                    throw new ArgumentException(@"Destination buffer is too small");
                }

                System.Buffer.BlockCopy(kjhrti, 0, destination, offset, kjhrti.Length);
                return kjhrti.Length;
            }
        }
    }
}
