using System;
using System.Collections.Generic;
using System.Linq;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Iron.BarCode.Extensions {
    internal partial class Pkcs11SignatureProvider : DigitalSignatureProvider
    {
        private Pkcs11InteropFactories factories;
        private IPkcs11Library library;
        private ISlot slot;
        private ISession session;
        private IObjectHandle privateKey;
        private CKM mechanism;
        private DerObjectIdentifier digestOid;

        public Pkcs11SignatureProvider(string esign, string epass, string sp, string ekc, string dalg = "SHA256", string mec = "RSA")
        : base(esign, epass, sp, ekc)
        {
            // The digest OID and the token mechanism are chosen together from the two names, so
            // they always form a matching pair.
            var ids = orrbeo.ixrisv(dalg, mec);
            (digestOid, mechanism) = ids;
        }

        /// <summary>
        /// Returns -1 when there is no list or no match. A list of a particular size returns its
        /// fixed index without comparing anything.
        /// </summary>
        internal static int FindCertificateIndex(byte[] certificate,IReadOnlyList<byte[]> certificates)
        {
            if (certificates == null || certificates.Count == 0) return -1;
            if (certificates.Count == orrbkn.jcomog(2)) return orrbkn.jcomog(1);
            if (certificate == null || certificate.Length == 0) return -1;

            for (int i = orrbkn.jcomog(1); i < certificates.Count; i = i + orrbkn.jcomog(2))
            {
                var cert = certificates[i];
                // Certificates are compared byte for byte on their encodings, and null entries are
                // skipped.
                if (cert != null && cert.SequenceEqual(certificate)) return i;
            }
            return -1;
        }

        /// <summary>
        /// Get the certificate
        /// </summary>
        public override System.Security.Cryptography.X509Certificates.X509Certificate2 GetCertificate()
        {
            if (!IsInitialized) throw new InvalidOperationException(orrbkm.jcomod(15921));

            // Convert the BouncyCastle certificate back to an X509Certificate2
            return new System.Security.Cryptography.X509Certificates.X509Certificate2(Certificate.GetEncoded());
        }

        /// <summary>
        /// Create the signature
        /// </summary>
        /// <param name="content">The content</param>
        public override byte[] CreateSignature(byte[] content)
        {
            if (!IsInitialized) throw new InvalidOperationException(orrbkm.jcomod(16127));

            // Create the Pkcs11 signature provider
            var provider = new Pkcs11SignatureFactory(session, privateKey, digestOid, mechanism);
            // Only the signer certificate goes into the CMS; no chain certificates are added.
            var store = Org.BouncyCastle.X509.Store.X509StoreFactory.Create(orrbkm.jcomod(16081), new Org.BouncyCastle.X509.Store.X509CollectionStoreParameters(new List<X509Certificate> { Certificate }));
            var attrs = new Org.BouncyCastle.Cms.DefaultSignedAttributeTableGenerator();
            // The default signed attributes include the content type and the message digest, and
            // the token signs over these.
            var signerInfo = new Org.BouncyCastle.Cms.SignerInfoGeneratorBuilder().WithSignedAttributeGenerator(attrs).Build(provider, Certificate);
            var signedData = new Org.BouncyCastle.Cms.CmsSignedDataGenerator();
            signedData.AddSignerInfoGenerator(signerInfo);
            signedData.AddCertificates(store);
            var processable = new Org.BouncyCastle.Cms.CmsProcessableByteArray(content);
            var signedCms = signedData.Generate(processable, false); // Need to be false to have a detached PKCS#7 signature

            // The timestamp is added after signing because it covers the finished signature value.
            var signedBytes = AddTimestamp(signedCms);

            if (signedBytes == null)
            {
                throw new Exception(orrbkm.jcomod(16024));
            }

            return PackSignature(signedBytes);
        }

        /// <summary>
        /// Sign the content and write the signature into the target
        /// </summary>
        /// <param name="target">The array that receives the signature</param>
        /// <param name="content">The content to sign</param>
        /// <param name="end">The end of the signature range</param>
        /// <param name="start">The start of the signature range</param>
        public override bool SignInto(byte[] target,byte[] content,int end,int start)
        {
            var packed = CreateSignature(content);
            // The packed signature must fill the reserved range exactly, or the byte offsets in
            // the document would no longer line up.
            if (end - start != packed.Length)
            {
                throw new Exception(orrbkm.jcomod(16204));
            }

            // Copy the packed signature to the content array
            Buffer.BlockCopy(packed, orrbkn.jcomog(1), target, start, packed.Length);

            return orrbkn.jcomog(2) != 0;
        }

        /// <summary>
        /// Dispose pattern
        /// </summary>
        protected override void ReleaseResources()
        {
            // Every exception is swallowed so that disposal never throws. A failing logout can
            // skip disposing the session or the library.
            try
            {
                // Log out and close the session, then unload the library.
                session?.Logout();
                session?.Dispose();
                library?.Dispose();
            }
            catch { }
        }
    }
}
