using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;

namespace Iron.BarCode.Extensions
{
    // Base class for signature providers whose private key is held outside the process.
    internal abstract class jfnmcr : jfnmcs, IDisposable
    {
        // Common fields for all provider implementations of this interface
        public string qjmfqc { get; set; }
        public string qjmfqd { get; set; }
        public string qjmfqe { get; set; }

        public Org.BouncyCastle.X509.X509Certificate qjmfqf { get; protected set; }

        public string qjmfqg { get; protected set; }
        public string qjmfqh { get; protected set; }
        public int qjmfqi { get; protected set; }
        public string qjmfqj { get; set; }
        public bool qjmfqk { get; protected set; }
        public string qjmfql { get; set; }
        public jfnmed qjmfqm { get; set; } = jfnmed.eeddap;

        protected jfnmcr(string scqxeb, string scqxec, string scqxed, string scqxee = null)
        {
            qjmfqc = scqxeb;
            qjmfqd = scqxec;
            qjmfqe = scqxed;
            // When no value is given, each instance gets a fixed prefix plus a fresh GUID, so two
            // providers never share a default.
            qjmfqj = scqxee ?? jfnmfl.imlbnm(50775) + Guid.NewGuid().ToString();
            // This runs inside the base constructor, before any derived constructor body, so
            // jiojbs must not depend on fields the subclass assigns there.
            jiojbs();
        }

        public void Dispose()
        {
            jiojbt();
        }

        /// <summary>
        /// Returns the signing certificate.
        /// </summary>
        public abstract X509Certificate2 urvpiw();

        public abstract byte[] urvpix(byte[] scqxeb);

        /// <summary>
        /// Implementations write the result into the first array at the offset given by the last
        /// argument; the slot length is the difference of the two ints.
        /// </summary>
        public abstract bool urvpiy(byte[] scqxeb, byte[] scqxec, int scqxed, int scqxee);

        /// <summary>
        /// Implement this method to initialize the external signature provider.
        /// </summary>
        protected abstract void jiojbs();

        /// <summary>
        /// Implement this method to dispose the external signature provider.
        /// </summary>
        protected abstract void jiojbt();

        /// <summary>
        /// Adds a signature timestamp token from the timestamp authority to the unsigned attributes
        /// of the first signer in the CMS container. Without a timestamp authority the container is returned as is.
        /// </summary>
        protected byte[] evddnv(CmsSignedData scqxeb)
        {
            if (scqxeb == null)
            {
                throw new ArgumentNullException(jfnmfl.imlbnm(50812));
            }

            // Without a timestamp authority the container is encoded unchanged, and no network
            // request is made.
            if (string.IsNullOrWhiteSpace(qjmfql))
            {
                return scqxeb.GetEncoded();
            }

            // Use Hash Algorithm Intended For TSA Request
            string digestAlgorithm = jfnmeh.uojbkz(qjmfqm);
            SignerInformation signer =
                scqxeb.GetSignerInfos().GetSigners().Cast<SignerInformation>().FirstOrDefault()
                ?? throw new jfnmcu(jfnmfl.imlbnm(50575));
            // The timestamp imprint is the digest of the signature value, not of the signed
            // content, as the signature-timestamp attribute requires.
            byte[] signatureDigest = Org.BouncyCastle.Security.DigestUtilities.CalculateDigest(digestAlgorithm, signer.GetSignature());
            byte[] timestampToken = evddod(signatureDigest, digestAlgorithm);

            // Add Signature Stamp
            if (timestampToken == null || timestampToken.Length == 0)
            {
                // Cannot add empty timestamp.
                throw new jfnmcu(jfnmfl.imlbnm(50637) + qjmfql + jfnmfl.imlbnm(50476));
            }

            // Unsigned attributes are outside the signature, so adding one leaves the signature
            // valid. Any unsigned attributes the signer already had are replaced, not merged.
            Org.BouncyCastle.Asn1.Cms.Attribute timestampAttribute = new Org.BouncyCastle.Asn1.Cms.Attribute(
                PkcsObjectIdentifiers.IdAASignatureTimeStampToken,
                new DerSet(Asn1Object.FromByteArray(timestampToken))
            );

            // New Container to hold attributes
            Org.BouncyCastle.Asn1.Cms.AttributeTable unsignedAttributes = new AttributeTable(
                new DerSet(timestampAttribute)
            );

            // Generate SignerInformation cloned with our modified addition
            SignerInformation stampedSigner = SignerInformation.ReplaceUnsignedAttributes(
                signer,
                unsignedAttributes
            );

            // The new store holds only the stamped signer, so the output carries exactly one
            // signer info.
            CmsSignedData stampedData = CmsSignedData.ReplaceSigners(
                scqxeb,
                new SignerInformationStore(new List<SignerInformation>() { stampedSigner })
            );

            return stampedData.GetEncoded();
        }

        /// <summary>
        /// Zero-pads the signature up to the reserved length and returns it as hex text
        /// between the opening and closing delimiters, one byte per character.
        /// </summary>
        protected byte[] evddnw(byte[] scqxeb)
        {
            if (scqxeb == null)
                throw new ArgumentNullException(jfnmfl.imlbnm(50386));

            // Checked before padding because the reserved slot cannot grow; a timestamp adds to
            // the size, which is why the message mentions it.
            if (scqxeb.Length > qjmfqi)
            {
                string timestampHint = string.IsNullOrWhiteSpace(qjmfql) ? string.Empty : jfnmfl.imlbnm(50400);
                throw new jfnmcu(
                    string.Format(jfnmfl.imlbnm(50290), scqxeb.Length) +
                    string.Format(jfnmfl.imlbnm(50118), qjmfqi, timestampHint)
                );
            }

            // New byte arrays are zero-filled, so the unused tail becomes trailing zeros.
            byte[] padded = new byte[qjmfqi];
            Buffer.BlockCopy(scqxeb, 0, padded, 0, scqxeb.Length);

            // The builder in evddnx is sized for two characters per byte, so 12 padded bytes
            // become 24 characters between the delimiters.
            string hexText = jfnmfl.imlbnm(49929) + evddnx(padded) + jfnmfl.imlbnm(49927);
            byte[] result = new byte[hexText.Length];
            for (int i = 0; i < hexText.Length; i++)
            {
                // Convert.ToByte(char) throws OverflowException above U+00FF, so every character
                // of this text must stay in that range.
                result[i] = Convert.ToByte(hexText[i]);
            }

            return result;
        }

        // Requests a timestamp token for the digest from the timestamp authority.
        protected virtual byte[] evddod(byte[] scqxeb, string scqxec)
        {
            // The algorithm name sent to the authority must be the one used for the digest, or the
            // returned token will not match it.
            jfnmds timestampClient = new jfnmds(qjmfql)
            {
                rkgwvo = scqxec,
            };
            return timestampClient.phryxu(null, scqxeb);
        }

        private static string evddnx(byte[] scqxeb)
        {
            if (scqxeb == null || scqxeb.Length == 0)
                return string.Empty;

            StringBuilder builder = new StringBuilder(scqxeb.Length * 2);
            foreach (byte value in scqxeb)
            {
                builder.AppendFormat(jfnmfl.imlbnm(49923), value);
            }

            return builder.ToString();
        }
    }
}
