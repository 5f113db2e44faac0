/*
 * Signs a PDF held as a byte array and writes the signature into it. SignPdf takes the private key
 * from the certificate and collects its chain with GetCertificateChain. It creates an aieuup
 * signer through CreateSigner, streams the bytes covered by byteRange into it via
 * PdfByteRangeStream, then gets the signature from GetPaddedSignature and copies its hex text into
 * the array. BuildSignature runs the same CreateSigner and GetPaddedSignature steps without
 * feeding content. ResolveSignatures feeds existing signers their own byte ranges through
 * UpdateDigest. No state is kept between calls.
 */
using Org.BouncyCastle.Crypto;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace Iron.BarCode.Extensions
{
    internal class PdfSigner
    {
        #region Internal Methods
        internal static byte[] BuildSignature(AsymmetricKeyParameter privkey, X509Certificate[] cert,
            string hashAlgorithm, string tsaUrl, string digestEncryptionAlgorithmOid, out string digestAlgorithmOid)
        {
            aieuup signer = CreateSigner(privkey, cert, hashAlgorithm, out digestAlgorithmOid);
            byte[] output = GetPaddedSignature(signer, hashAlgorithm, digestAlgorithmOid, tsaUrl, digestEncryptionAlgorithmOid);
            return output;
        }

        /// <summary>
        /// Gets X509Certificates.
        /// </summary>
        /// <param name="cert">Start Certificate</param>
        /// <returns>Certificates of the built chain, or the start certificate alone</returns>
        public static List<X509Certificate2> GetCertificateChain(X509Certificate2 cert)
        {
            // A certificate whose subject equals its issuer is treated as self-signed and returned
            // alone, without building a chain.
            if(cert.Subject == cert.Issuer)
            {
                return new List<X509Certificate2>() { cert };
            }
            X509Chain chain = new();
            // With revocation off, revocation status is neither fetched nor allowed to affect the
            // chain.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            bool built = chain.Build(cert);
            List<X509Certificate2> certlist = new();
            // With more than one element, the whole chain is returned in X509Chain order, starting
            // from cert. A one-element result falls back to cert itself.
            if (chain.ChainElements.Count > 1)
            {
                for (int i = 0; i < chain.ChainElements.Count; i++)
                {
                    certlist.Add(chain.ChainElements[i].Certificate);
                }
            }
            else
            {
                certlist.Add(cert);
            }

            return certlist;
        }


        internal static byte[] SignPdf(byte[] inputPdf, Signature signatureData, int[] byteRange)
        {
            if (signatureData == null)
            {
                throw new ArgumentNullException(aieuwh.lnhjeq(60536), aieuwh.lnhjeq(60516));
            }
            X509Certificate2 certificate = signatureData.Certificate;
            AsymmetricAlgorithm pk = certificate.PrivateKey;
            // PrivateKey is null when the certificate carries no private key, and signing then
            // stops with a KeyException.
            if (pk == null)
            {
                throw new Org.BouncyCastle.Security.KeyException(aieuwh.lnhjeq(60602));
            }
            AsymmetricKeyParameter privkey = Org.BouncyCastle.Security.DotNetUtilities.GetKeyPair(pk).Private;
            List<X509Certificate2> cert = GetCertificateChain(certificate);
            string hashAlgorithm = aieuwh.lnhjeq(60712);
            // The chain is converted to BouncyCastle certificates in the same order. The
            // digestAlgorithmOid that CreateSigner returns is passed on to GetPaddedSignature.
            aieuup signer = CreateSigner(privkey, cert.Select(Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate).ToArray(), hashAlgorithm, out string digestAlgorithmOid);
            using (var stream = new PdfByteRangeStream(inputPdf, byteRange))
            {
                byte[] buffer = new byte[8192];
                int count;
                // Only the bytes inside byteRange reach lkvces, in chunks of at most 8192 bytes;
                // the gap that will hold the signature is skipped.
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    signer.lkvces(buffer, 0, count);
                }
            }
            string digestEncryptionAlgorithmOid = null;
            // Any DigestAlgorithm other than jqfcil or jqfcim falls to the third OID.
            switch (signatureData.DigestAlgorithm)
            {
                case aieuvc.jqfcil:
                    digestEncryptionAlgorithmOid = aieuwh.lnhjeq(60700);
                    break;
                case aieuvc.jqfcim:
                    digestEncryptionAlgorithmOid = aieuwh.lnhjeq(60789);
                    break;
                default:
                    digestEncryptionAlgorithmOid = aieuwh.lnhjeq(60782);
                    break;
            }            
            byte[] paddedSig = GetPaddedSignature(signer, hashAlgorithm, digestAlgorithmOid, signatureData.PrivateKeyPath, digestEncryptionAlgorithmOid);
            string actualHex = ToHex(paddedSig);
            byte[] actualHexArray = Encoding.ASCII.GetBytes(actualHex);
            // The PDF array is changed in place and also returned. The hex text starts at
            // byteRange[1] + 1, which for a first range starting at 0 is one byte after the gap
            // begins. For example, byteRange {0, 1000, 5000, 200} writes from index 1001, so the
            // text must end before index 5000 to leave the second range untouched.
            Array.Copy(actualHexArray, 0, inputPdf, byteRange[1] + 1, actualHexArray.Length);
            return inputPdf;
        }

        internal static List<aieuvg> ResolveSignatures(List<aieuup> signers, byte[] originalBytes)
        {
            var parsedResolvedSignatures = new List<aieuvg>();

            // One MemoryStream over the original bytes is shared by all signers. UpdateDigest
            // seeks to each range first, so the position left by the previous signer does not
            // matter.
            using (var ms = new MemoryStream(originalBytes))
            {
                for (int i = 0; i < signers.Count; i++)
                {
                    aieuup s = signers[i];
                    UpdateDigest(s, ms);
                    bool isAttachedSignature = s.lkvcet();
                    var signature = new aieuvg("", s.unoyiu, s.unoyip, s.unoyin, "", s.unoyir, isAttachedSignature);
                    parsedResolvedSignatures.Add(signature);
                }
            }
            return parsedResolvedSignatures;
        }

        /// <summary>
        ///     Input internal data and build crypto standard PdfPKCS7 object.
        /// </summary>
        /// <param name="privateKey">This is the private key provided from the certificate</param>
        /// <param name="certificateChain">Chain of certificates of the signer</param>
        /// <param name="hashAlgorithm">Hashing algorithm type to be used for digest processing</param>
        /// <param name="digestAlgorithmOid">Digest algorithm Oid generated from the selected hashing algorithm</param>
        /// <returns>PdfPKCS7 object which contains the provided certificate params</returns>
        internal static aieuup CreateSigner(AsymmetricKeyParameter privateKey, X509Certificate[] certificateChain, string hashAlgorithm, out string digestAlgorithmOid)
        {
            // Three hash-algorithm strings are accepted, compared with ordinal equality. The first
            // two share one digest algorithm name but differ in the returned OID and in isTSA. Any
            // other string throws NotSupportedException.
            if (hashAlgorithm == aieuwh.lnhjeq(60752))
            {
                string digestAlgorithm = aieuwh.lnhjeq(60839);
                digestAlgorithmOid = aieuwh.lnhjeq(60834);
                bool isTSA = false;
                return new aieuup(privateKey, certificateChain, digestAlgorithm, isTSA);
            }
            if (hashAlgorithm == aieuwh.lnhjeq(60738))
            {
                string digestAlgorithm = aieuwh.lnhjeq(60839);
                digestAlgorithmOid = aieuwh.lnhjeq(60831);
                bool isTSA = true;
                return new aieuup(privateKey, certificateChain, digestAlgorithm, isTSA);
            }
            if (hashAlgorithm == aieuwh.lnhjeq(60854))
            {
                string digestAlgorithm = aieuwh.lnhjeq(60815);
                digestAlgorithmOid = aieuwh.lnhjeq(60811);
                bool isTSA = false;
                return new aieuup(privateKey, certificateChain, digestAlgorithm, isTSA);
            }
            throw new NotSupportedException(aieuwh.lnhjeq(60903) + hashAlgorithm + aieuwh.lnhjeq(60892));
        }

        /// <summary>
        ///     Generates the signature of the PdfPKCS7 object, padded with zeroes
        ///     to leave room for a time stamp.
        /// </summary>
        /// <param name="signer">PdfPKCS7 object target signer or a holder of signature params</param>
        /// <param name="hashAlgorithm">Hash algorithm string representation</param>
        /// <param name="digestAlgorithmOid">Digest algorithm Oid</param>
        /// <param name="tsaUrl">TSA URL Address</param>
        /// <param name="digestEncryptionAlgorithmOid">Digest encryption algorithm Oid</param>
        internal static byte[] GetPaddedSignature(aieuup signer, string hashAlgorithm, string digestAlgorithmOid, string tsaUrl, string digestEncryptionAlgorithmOid)
        {
            byte[] paddedSig;
            // One digest OID value selects lkvcez, which takes no TSA address. Every other OID
            // goes to lkvcfa with tsaUrl and the encryption OID.
            if (digestAlgorithmOid == aieuwh.lnhjeq(60873))
            {
                paddedSig = signer.lkvcez();
            } 
            else
            {
                paddedSig = signer.lkvcfa(tsaUrl, digestEncryptionAlgorithmOid);
            }
            int estimatedSize = paddedSig.Length;

            // This leaves room for a time stamp: 64 extra bytes unless hashAlgorithm matches the
            // one string that gets none. For example, a 1500-byte signature becomes a 1564-byte
            // array whose last 64 bytes are zero.
            int timeStampEstimatedSize = (hashAlgorithm == aieuwh.lnhjeq(59942)) ? 0 : 64;

            estimatedSize += timeStampEstimatedSize;

            // Serialize the signature and put padding zeroes on the end.
            byte[] serializedHexObj = new byte[estimatedSize];
            Array.Copy(paddedSig, serializedHexObj, paddedSig.Length);

            //    pad signature
            for (int i = paddedSig.Length; i < estimatedSize; i++)
            {
                serializedHexObj[i] = 0;
            }

            return serializedHexObj;
        }

        internal static void UpdateDigest(aieuup si, Stream fs)
        {
            byte[] buff = new byte[8192];
            // unoyiy holds start/length pairs. k advances twice per pass, once through ++k below
            // and once in the loop header, so an odd count throws IndexOutOfRangeException at the
            // last start.
            for (int k = 0; k < si.unoyiy.Length; ++k)
            {
                int start = si.unoyiy[k];
                int length = si.unoyiy[++k];
                fs.Seek(start, SeekOrigin.Begin);
                while (length > 0)
                {
                    int rd = fs.Read(buff, 0, Math.Min(length, buff.Length));
                    // A stream that ends before length is read stops this range early without an
                    // error, and the next pair is still processed.
                    if (rd <= 0)
                    {
                        break;
                    }

                    length -= rd;
                    si.lkvces(buff, 0, rd);
                }
            }
        }

        internal static string ToHex(byte[] bytes)
        {
            var hex = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                // Each byte is formatted on its own and appended in input order; the capacity
                // reserves two characters per byte.
                hex.AppendFormat(aieuwh.lnhjeq(59944), b);
            }

            return hex.ToString();
        }
        #endregion
    }
}
