using System;
using System.Collections.Generic;
using System.Linq;
using IronSoftware.Pdfium.QPdf;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Base class for digital signature providers
    /// </summary>
    internal abstract class DigitalSignatureProvider : orrbhq, IDisposable {
        private string certificateSource;
        public string CertificateSource { get => certificateSource; set => certificateSource = value; }
        private string password;
        public string Password { get => password; set => password = value; }
        private string providerName;
        public string ProviderName { get => providerName; set => providerName = value; }
        private Org.BouncyCastle.X509.X509Certificate certificate;
        public Org.BouncyCastle.X509.X509Certificate Certificate { get => certificate; protected set => certificate = value; }
        private string certificateSubject;
        public string CertificateSubject { get => certificateSubject; protected set => certificateSubject = value; }
        private string certificateIssuer;
        public string CertificateIssuer { get => certificateIssuer; protected set => certificateIssuer = value; }
        private int signatureSize;
        public int SignatureSize { get => signatureSize; protected set => signatureSize = value; }
        private string keyContainerName;
        public string KeyContainerName { get => keyContainerName; set => keyContainerName = value; }
        private bool isInitialized;
        public bool IsInitialized { get => isInitialized; protected set => isInitialized = value; }
        private string timestampUrl;
        public string TimestampUrl { get => timestampUrl; set => timestampUrl = value; }
        public orrbjb DigestAlgorithm {get; set;} = (orrbjb)orrbkn.jcomog(2);

        /// <summary>
        /// Prepares the provider for signing
        /// </summary>
        protected abstract void Initialize();

        /// <summary>
        /// Releases the resources held by the provider
        /// </summary>
        protected abstract void ReleaseResources();

        /// <summary>
        /// Get the certificate
        /// </summary>
        public abstract System.Security.Cryptography.X509Certificates.X509Certificate2 GetCertificate();

        /// <summary>
        /// Create the signature
        /// </summary>
        /// <param name="content">The content</param>
        public abstract byte[] CreateSignature(byte[] content);

        /// <summary>
        /// Sign the content and write the signature into the target
        /// </summary>
        public abstract bool SignInto(byte[] target, byte[] content, int end, int start);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="esign">The file or thumbprint of the certificate</param>
        /// <param name="epass">The password for the private key store</param>
        /// <param name="sp">The service provider name</param>
        /// <param name="ekc">The key container name</param>
        protected DigitalSignatureProvider(string esign,string epass,string sp,string? ekc = null)
        {
            // These values are assigned before Initialize because a subclass's Initialize may read
            // them.
            CertificateSource = esign;
            Password = epass;
            ProviderName = sp;
            // When no container name is given, a GUID suffix makes each instance's name unique.
            KeyContainerName = ekc ?? orrbkm.jcomod(10419) + Guid.NewGuid().ToString();
            
            Initialize();
        }

        /// <summary>
        /// Dispose pattern
        /// </summary>
        public void Dispose() 
        {
            // Dispose does not suppress finalization or guard against being called twice. Each
            // provider's ReleaseResources must tolerate that.
            ReleaseResources();
        }

        /// <summary>
        /// Adds the TSA token as an unsigned attribute of the first signer, so the signed
        /// attributes and the signature bytes stay unchanged.
        /// </summary>
        protected byte[] AddTimestamp(Org.BouncyCastle.Cms.CmsSignedData cms)
        {
            if (cms == null)
            {
                throw new ArgumentNullException(orrbkm.jcomod(10373));
            }

            // If we don't have a timestamp URL, return the signed cms data as-is
            if (string.IsNullOrWhiteSpace(TimestampUrl))
            {
                // With no timestamp URL the CMS is encoded as it is and no network call is made.
                return cms.GetEncoded();
            }

            var digestAlgorithm = orrbjh.nnimjr(DigestAlgorithm);
            // Only the first signer is timestamped, and a CMS with no signers is rejected rather
            // than returned unstamped.
            var firstSigner = cms.GetSignerInfos().GetSigners().Cast<Org.BouncyCastle.Cms.SignerInformation>().FirstOrDefault() ?? throw new DigitalSignatureException(orrbkm.jcomod(10389));

            // Get the signature and hash it according to the TSA requirements
            var signature = firstSigner.GetSignature();
            // The token covers the signature value, not the document, so it proves when that
            // signature existed.
            var messageDigest = Org.BouncyCastle.Security.DigestUtilities.CalculateDigest(digestAlgorithm, signature);
            var timestamp = GetTimestamp(messageDigest, digestAlgorithm);

            // A null or empty token is treated as a failure instead of quietly leaving the
            // signature without a timestamp.
            if (timestamp == null || timestamp.Length == 0)
            {
                throw new DigitalSignatureException(orrbkm.jcomod(8760) + TimestampUrl + orrbkm.jcomod(8728));
            }

            // Create the timestamp attribute and add it to the signer
            var attribute = new Org.BouncyCastle.Asn1.Cms.Attribute(Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers.IdAASignatureTimeStampToken, new Org.BouncyCastle.Asn1.DerSet(Org.BouncyCastle.Asn1.Asn1Object.FromByteArray(timestamp)));
            // This table replaces any unsigned attributes the signer already had; it does not add
            // to them.
            var unsignedAttribute = new Org.BouncyCastle.Asn1.Cms.AttributeTable(new Org.BouncyCastle.Asn1.DerSet(attribute));

            var newSigner = Org.BouncyCastle.Cms.SignerInformation.ReplaceUnsignedAttributes(firstSigner, unsignedAttribute);

            // The signer store is rebuilt with only the new signer, so any other signers in the
            // CMS are dropped.
            var newStore = Org.BouncyCastle.Cms.CmsSignedData.ReplaceSigners(cms, new Org.BouncyCastle.Cms.SignerInformationStore(new System.Collections.Generic.List<Org.BouncyCastle.Cms.SignerInformation> { newSigner }));

            return newStore.GetEncoded();
        }

        /// <summary>
        /// Stamp the signature to the pdf file
        /// </summary>
        /// <param name="bytes">Signature</param>
        /// <returns>The modified PDF as a byte array</returns>
        protected byte[] PackSignature(byte[] bytes)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(orrbkm.jcomod(8898));
            }

            // The encoded CMS must fit the space reserved for it, whose size is SignatureSize. The
            // error text also mentions the timestamp when one was requested, because the token
            // makes the CMS larger.
            if (bytes.Length > SignatureSize)
                throw new DigitalSignatureException(orrbkm.jcomod(8979) + bytes.Length + orrbkm.jcomod(9207) + SignatureSize + orrbkm.jcomod(9150) + (string.IsNullOrWhiteSpace(TimestampUrl) ? string.Empty : orrbkm.jcomod(8880)) + orrbkm.jcomod(9142));

            // The buffer is always SignatureSize long, so the packed length does not depend on how
            // big this particular CMS is.
            var signature = new byte[SignatureSize];
            Buffer.BlockCopy(bytes, orrbkn.jcomog(1), signature, orrbkn.jcomog(1), bytes.Length);

            // Create the hex string
            var hexString = orrbkm.jcomod(15462) + ToHex(signature) + orrbkm.jcomod(15460);

            // Convert the hex string to bytes
            var hexBytes = new byte[hexString.Length];
            for (int i = orrbkn.jcomog(1); i < hexString.Length; i = i + orrbkn.jcomog(2))
            {
                hexBytes[i] = Convert.ToByte(hexString[i]);
            }

            return hexBytes;
        }

        /// <summary>
        /// Get a timestamp from the server
        /// </summary>
        /// <param name="hash">Hash to timestamp</param>
        /// <param name="digestAlgorithm">Digest algorithm to use for the timestamp</param>
        /// <returns>A byte array with the timestamp or null if no timestamp could be fetched</returns>
        protected virtual byte[] GetTimestamp(byte[] hash, string digestAlgorithm)
        {
            var hasher = new orrbiq(TimestampUrl) { assfdo = digestAlgorithm };
            return hasher.tiybjf(null, hash);
        }

        private static string ToHex(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return string.Empty;
            }

            // The buffer is sized from the input length, so a large signature does not force
            // repeated growth.
            var sb = new System.Text.StringBuilder(bytes.Length * orrbkn.jcomog(0));
            foreach (var b in bytes)
            {
                sb.AppendFormat(orrbkm.jcomod(15482), b);
            }
            return sb.ToString();
        }
    }
}
