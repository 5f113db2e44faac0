/*
 * Signs PDF documents with CMS signatures built through BouncyCastle, and checks the signatures a
 * PDF already carries. Signing runs through four steps. pstGetSigningKeyAndChain loads the key and
 * chain, from PFX bytes first or else from the certificate's own private key. pstCreateCmsSigner
 * picks the signer algorithm and output format from the hash name, the signed byte ranges are
 * digested, and pstGenerateCmsWithCertificateChain encodes the CMS before pstWriteSignatureToPdf
 * writes it as hex into the /Contents placeholder. Validation runs coverage, integrity, algorithm
 * and certificate-chain checks in turn; each takes the current status and returns it raised
 * through pstMaxStatus, so a result can only escalate. Earlier signatures are flagged by
 * pstFindModifiedSignatures when objects in their revision are redefined later, and compiled
 * per-object regexes plus the key and chain cached on the signature are the only shared state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.EC;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using BigInteger = Org.BouncyCastle.Math.BigInteger;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;
using RSACertificateExtensions = System.Security.Cryptography.X509Certificates.RSACertificateExtensions;
using DSACertificateExtensions = System.Security.Cryptography.X509Certificates.DSACertificateExtensions;
using ECDsaCertificateExtensions = System.Security.Cryptography.X509Certificates.ECDsaCertificateExtensions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Creates CMS signatures for PDF documents and validates existing signatures.
    /// </summary>
    internal partial class PdfiumSecureExtensions
    {
        #region Constants
        // Industry standard signature algorithm identifier
        internal const string pstWindowsSignatureAlgorithm = "adbe.x509.rsa_sha1";
        // Certificate chain validation messages
        internal const string pstUnknownAuthorityMessage = "Certificate chain leads to an untrusted root CA.";
        internal const string pstIncompleteChainMessage = "Certificate chain is incomplete (missing intermediate certificates).";
        private const string pstUntrustedSelfSignedSuffix = " Signer identity cannot be verified.";

        // Keywords that mark an object update in a later revision as permitted
        private static readonly string[] pstAllowedUpdateKeywords = {
            pstAllowedUpdateKeyword1, pstAllowedUpdateKeyword2, pstAllowedUpdateKeyword3, pstAllowedUpdateKeyword4,
            pstAllowedUpdateKeyword5, pstAllowedUpdateKeyword6, pstAllowedUpdateKeyword7, pstAllowedUpdateKeyword8
        };

        /// <summary>
        /// Holds one regex per PDF object number, created on demand by pstGetObjectRegex. The
        /// dictionary is concurrent, so validations running in parallel can share entries without
        /// extra locking.
        /// </summary>
        private static readonly ConcurrentDictionary<int, Regex> pstObjectRegexCache = new ConcurrentDictionary<int, Regex>();

        /// <summary>
        /// Seconds allowed for each online download, such as a CRL or OCSP response, while the
        /// validation chain is built in pstConfigureChainPolicy.
        /// </summary>
        private const int pstChainUrlTimeoutSeconds = 10;
        /// <summary>
        /// Read buffer size used wherever signed byte ranges are streamed into a digest or signer;
        /// a range longer than this is fed in several pieces.
        /// </summary>
        private const int pstDigestBufferSize = 4096;
        /// <summary>
        /// Default count of zero bytes appended after the encoded CMS when a caller of
        /// pstGenerateCmsWithCertificateChain passes no padding size.
        /// </summary>
        private const int pstDefaultSignaturePadding = 64;
        /// <summary>
        /// Number of characters each chunk in pstCollectObjectNumbers re-reads from the end of the
        /// previous chunk, so an object header split across a chunk border is still matched once.
        /// </summary>
        private const int pstScanOverlap = 64;
        /// <summary>
        /// Key algorithm OID for RSA, compared against the value X509Certificate2.GetKeyAlgorithm
        /// returns.
        /// </summary>
        private const string pstRsaEncryptionOid = "1.2.840.113549.1.1.1";
        /// <summary>
        /// Key algorithm OID for DSA public keys, compared the same way as the RSA one.
        /// </summary>
        private const string pstDsaPublicKeyOid = "1.2.840.10040.4.1";
        /// <summary>
        /// Key algorithm OID for elliptic-curve public keys; certificates with this OID go through
        /// the ECDsa conversion path.
        /// </summary>
        private const string pstEcPublicKeyOid = "1.2.840.10045.2.1";
        #endregion

        // Certificate detection and key extraction constants
        internal const string pstPrivateKeyErrorMessage = "The provided certificate does not contain a private key. Please check your certificate and ensure it was exported with the private key included.";
        /// <summary>
        /// Named curves tried in this order when an ECCurve is explicit and carries no usable OID;
        /// the first whose parameters match is used.
        /// </summary>
        private static readonly string[] pstKnownEcOids = {
            "1.2.840.10045.3.1.7",  // P-256 (secp256r1)
            "1.3.132.0.34",          // P-384 (secp384r1)
            "1.3.132.0.35",          // P-521 (secp521r1)
        };

        /// <summary>
        /// Accepts only dotted numeric OIDs with at least two arcs: "1.3.132.0.34" matches, while a
        /// friendly name such as "nistP256" or a lone "1" does not.
        /// </summary>
        private static readonly Regex pstEccOidRegex = new Regex(@"^\d+(\.\d+)+$", RegexOptions.Compiled);

        /// <summary>
        /// Maps curve friendly names to OIDs, ignoring case; consulted only when the ECCurve has no
        /// OID value of its own.
        /// </summary>
        private static readonly Dictionary<string, string> pstCurveOidMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            [pstP256FriendlyName] = "1.2.840.10045.3.1.7",
            [pstP384FriendlyName] = "1.3.132.0.34",
            [pstP521FriendlyName] = "1.3.132.0.35"
        };

        /// <summary>
        /// Builds a CMS signature from a private key and certificate chain, padded for insertion
        /// into the signature placeholder of a PDF.
        /// </summary>
        /// <param name="key">Private key for signing</param>
        /// <param name="certificateChain">Full certificate chain</param>
        /// <param name="hashAlgorithm">Hash algorithm</param>
        /// <param name="timestampUrl">Timestamp server address</param>
        /// <param name="timestampHashAlgorithm">Hash algorithm used for the timestamp request</param>
        /// <param name="signatureAlgorithm">Signature algorithm name</param>
        /// <param name="usedFormat">Output: the signature format that was chosen</param>
        /// <returns>CMS signature bytes ready for insertion</returns>
        internal static byte[] pstBuildCmsSignature(AsymmetricKeyParameter key, X509Certificate[] certificateChain, string hashAlgorithm, string timestampUrl, string timestampHashAlgorithm, string signatureAlgorithm, out string usedFormat)
        {
            // The format reported here decides, in the next call, whether the signer is encoded as
            // PKCS#1 or PKCS#7.
            PdfCmsSigner signer = pstCreateCmsSigner(key, certificateChain, hashAlgorithm, signatureAlgorithm, out usedFormat);

            // This six-argument call binds to the overload that takes only a padding size, so no
            // content digest is passed and the signing time is default(DateTime).
            byte[] cms = pstGenerateCmsWithCertificateChain(signer, hashAlgorithm, usedFormat, timestampUrl, timestampHashAlgorithm, pstCmsPaddingSize);
            return cms;
        }

        /// <summary>
        /// Builds all certificates from the .NET X509Certificate2 chain.
        /// </summary>
        public static List<X509Certificate2> BuildCertificateChain(X509Certificate2 cert)
        {
            // Subject equal to issuer is treated as self-signed, and such a certificate is
            // returned alone without building a chain.
            if (cert.Subject == cert.Issuer)
                return new List<X509Certificate2> { cert };

            // Build chain to get intermediate certificates
            X509Chain chain = new X509Chain();
            // Revocation is not checked because this chain is used only to collect certificates,
            // so building it does not wait on CRL or OCSP downloads.
            chain.ChainPolicy.RevocationMode
                = X509RevocationMode.NoCheck;
            // The boolean result is not consulted; whatever elements the chain holds are used
            // below.
            bool built = chain.Build(cert);

            // Keep every chain element, starting with the leaf
            List<X509Certificate2> certs = new List<X509Certificate2>();
            // A chain of a single element adds nothing beyond the leaf, so the given certificate
            // is used directly in that case.
            if (chain.ChainElements.Count > 1)
            {
                for (int i = 0; i < chain.ChainElements.Count; i++)
                {
                    // Elements are copied in X509Chain order, leaf first and then toward the root,
                    // and that order is kept in the returned list.
                    certs.Add(chain.ChainElements[i].Certificate);
                }
            }
            else
            {
                certs.Add(cert);
            }

            return certs;
        }

        /// <summary>
        /// Converts a .NET X509Certificate2 private key to BouncyCastle format.
        /// </summary>
        internal static AsymmetricKeyParameter ExtractPrivateKeyFromCertificate(X509Certificate2 cert)
        {
            // A null certificate is rejected before its key algorithm is read.
            if (cert == null)
                throw new ArgumentNullException(pstCertificateParameterName);

            // Detect algorithm type from key algorithm OID
            string keyAlgorithm = cert.GetKeyAlgorithm();

            // Dispatches on the exact OID string. Any other algorithm throws ArgumentException
            // with the OID appended to the message.
            switch (keyAlgorithm)
            {
                case pstRsaEncryptionOid: // RSA
                    // The .NET key object is disposed when this block exits, after the
                    // BouncyCastle key pair has been built from it.
                    using (RSA rsa = RSACertificateExtensions.GetRSAPrivateKey(cert))
                    {
                        // GetRSAPrivateKey returns null when the certificate has no accessible
                        // private key, which is reported as a security error rather than a null
                        // result.
                        if (rsa == null)
                            throw new GeneralSecurityException(pstPrivateKeyMissingMessage);
                        // Only the private half of the converted pair is returned; the public key
                        // is available from the certificate itself.
                        return DotNetUtilities.GetKeyPair(rsa).Private;
                    }

                case pstDsaPublicKeyOid: // DSA
                    using (DSA dsa = DSACertificateExtensions.GetDSAPrivateKey(cert))
                    {
                        if (dsa == null)
                            throw new GeneralSecurityException(pstPrivateKeyMissingMessage);
                        return DotNetUtilities.GetKeyPair(dsa).Private;
                    }

                // EC keys cannot go through GetKeyPair like RSA and DSA, because the curve must
                // first be resolved into BouncyCastle domain parameters.
                case pstEcPublicKeyOid: // EC
                    using (ECDsa ecDsa = ECDsaCertificateExtensions.GetECDsaPrivateKey(cert))
                    {
                        if (ecDsa == null)
                            throw new GeneralSecurityException(pstPrivateKeyMissingMessage);
                        return pstConvertECDsaToBouncyCastle(ecDsa);
                    }

                default:
                    // Unsupported algorithms fail here, naming the OID that was found.
                    throw new ArgumentException($"{pstUnsupportedKeyAlgorithmPrefix}{keyAlgorithm}");
            }
        }

        /// <summary>
        /// Extract BouncyCastle private key and certificate chain from PFX.
        /// Optionally finds the certificate matching the specified certificate's serial number.
        /// Returns null if PFX data is missing or cannot be loaded.
        /// </summary>
        internal static (AsymmetricKeyParameter privateKey, X509Certificate[] chain)? ExtractPrivateKeyFromPfx(byte[] pfxData, string password, X509Certificate2 cert = null)
        {
            // A null PFX yields null, which tells pstGetSigningKeyAndChain to fall back to the
            // certificate's own private key.
            if (pfxData == null)
                return null;

            Pkcs12Store store;
            byte[] serialNumber;
            try
            {
                // Build empty PKCS12 store and load PFX data directly
                store = new Pkcs12StoreBuilder().Build();
                using System.IO.MemoryStream ms = new System.IO.MemoryStream(pfxData);
                // A null password is replaced by an empty character array, so PFX files without a
                // password still load.
                store.Load(ms, password?.ToCharArray() ?? System.Array.Empty<char>());
            }
            catch (IOException ex)
            {
                // A load failure raised as IOException is logged and returns null, so the caller
                // falls back to the certificate; exception types not caught here propagate to the
                // caller.
                IronSoftware.Logger.Log($"{pstPfxLoadFailedPrefix}{ex.GetType().Name}{pstErrorSeparator}{ex.Message}{pstPfxErrorSuffix}", ConsoleColor.DarkYellow);
                return null;
            }
            catch (ArgumentException ex)
            {
                // ArgumentException from loading is handled the same way: logged, then null so the
                // certificate path is tried.
                IronSoftware.Logger.Log($"{pstPfxLoadGenericPrefix}{ex.GetType().Name}{pstErrorSeparator}{ex.Message}{pstPfxErrorSuffix}", ConsoleColor.DarkYellow);
                return null;
            }

            // Extract serial number if certificate is provided
            serialNumber = cert?.GetSerialNumber();

            // Iterate through aliases to find the matching certificate
            string privateKeyAlias = null;
            string firstKeyAlias = null;
            // Walks every alias in the store. A serial-number match takes priority, and otherwise
            // the first key entry is used.
            foreach (string alias in store.Aliases)
            {
                // Certificate-only entries carry no private key, so they can never be chosen for
                // signing.
                if (!store.IsKeyEntry(alias))
                {
                    // Skip non-key entries (certificate-only entries)
                    continue;
                }

                // Track the first key entry as fallback
                if (firstKeyAlias == null)
                {
                    // Recorded before the serial test, so a fallback exists even when no key entry
                    // matches the certificate.
                    firstKeyAlias = alias;
                }

                // Priority 1: Match by serial number (if certificate provided)
                if (serialNumber != null)
                {
                    // The certificate stored under this key alias supplies the serial to compare.
                    X509CertificateEntry certEntry = store.GetCertificate(alias);
                    if (certEntry?.Certificate != null)
                    {
                        // ToByteArrayUnsigned yields a big-endian magnitude, the order the
                        // reversed .NET serial is compared in.
                        byte[] pfxSerial = certEntry.Certificate.SerialNumber.ToByteArrayUnsigned();
                        if (pstSerialNumbersAreEqual(pfxSerial, serialNumber))
                        {
                            privateKeyAlias = alias;
                            break; // Found the matching alias, stop searching
                        }
                    }
                    // With a serial to match, a non-matching key entry is skipped. If none match,
                    // the loop ends with privateKeyAlias still null and the first key entry is
                    // used instead.
                    continue; // Continue to next alias
                }

                // No serial number to match: use the first key entry
                privateKeyAlias = alias;
                // Without a certificate to match, the first key entry in alias order is taken.
                break;
            }

            // Use matched alias, or fallback to first key entry if no match found
            if (privateKeyAlias == null)
            {
                // A store whose key entries all fail the serial test still signs, using its first
                // key entry.
                privateKeyAlias = firstKeyAlias;
            }

            // No key entry at all: the PFX cannot be used for signing
            if (privateKeyAlias == null)
            {
                // Reached only when the store contains no key entry at all.
                throw new GeneralSecurityException(pstNoKeyEntryMessage);
            }

            // Extract private key and certificate chain
            var keyEntry = store.GetKey(privateKeyAlias);
            // The chain stored with the key is preferred, because it can include intermediates for
            // the CMS certificate set.
            var chain = store.GetCertificateChain(privateKeyAlias);

            // Fallback to single certificate if GetCertificateChain returned nothing
            if (chain == null || chain.Length == 0)
            {
                // When the store holds no chain for the alias, the alias's single certificate is
                // used as a one-element chain.
                var singleCert = store.GetCertificate(privateKeyAlias);
                if (singleCert == null)
                {
                    throw new GeneralSecurityException(pstCertificateWithoutKeyMessage);
                }
                // Wraps the single entry so the conversion below treats both cases alike.
                chain = new X509CertificateEntry[] { singleCert };
            }

            // Take the BouncyCastle certificate of each entry
            var bcChain = chain.Select(c => c.Certificate).ToArray();

            // Returns the key paired with the BouncyCastle certificates in the order the store
            // gave them.
            return (keyEntry.Key, bcChain);
        }

        /// <summary>
        /// Returns the private key and certificate chain of a signature, loading them once and caching them on the signature.
        /// </summary>
        internal static (AsymmetricKeyParameter privateKey, X509Certificate[] chain) pstGetSigningKeyAndChain(PdfDigitalSignature signature)
        {
            // A null signature is rejected before any cached value or key material is read.
            if (signature == null)
                throw new ArgumentNullException(pstSignatureParameterName);

            // The cache is keyed only on CachedPrivateKey being set. Once it is filled, the same
            // key and chain are returned even if the signature's certificate or PFX data change
            // afterwards.
            if (signature.CachedPrivateKey != null)
                return (signature.CachedPrivateKey, signature.CachedCertificateChain);

            X509Certificate2 cert = signature.Certificate;
            // The PFX path runs first; the certificate is passed so the matching key entry can be
            // chosen by serial number.
            var fromPfx = ExtractPrivateKeyFromPfx(signature.PfxData, signature.Password, cert);
            AsymmetricKeyParameter key;
            X509Certificate[] chain;
            if (fromPfx.HasValue)
            {
                (key, chain) = fromPfx.Value;
            }
            else
            {
                // Fallback when the PFX is missing or unreadable. It throws ArgumentNullException
                // if the signature has no certificate either.
                key = ExtractPrivateKeyFromCertificate(cert);
                // Each .NET certificate in the built chain is converted to BouncyCastle form,
                // keeping the leaf-first order.
                chain = BuildCertificateChain(cert).Select(c => DotNetUtilities.FromX509Certificate(c)).ToArray();
            }

            // Key and chain are stored together, so the next call returns them without reloading
            // the PFX.
            signature.CachedPrivateKey = key;
            signature.CachedCertificateChain = chain;
            return (key, chain);
        }

        #region Certificate Chain Methods
        /// <summary>
        /// Compare two serial number byte arrays for equality, normalizing by removing leading zeros.
        /// BigInteger.ToByteArrayUnsigned() doesn't strip leading zeros, so format discrepancies
        /// can cause SequenceEqual to fail even when values are identical.
        /// </summary>
        private static bool pstSerialNumbersAreEqual(byte[] pfxSerial, byte[] certSerial)
        {
            // A missing serial on either side never counts as a match.
            if (pfxSerial == null || certSerial == null)
                return false;

            // Cloned so that reversing does not alter the caller's serial array.
            byte[] reversedCertSerial = (byte[])certSerial.Clone();
            Array.Reverse(reversedCertSerial); // Convert little-endian to big-endian for comparison

            // Skip leading zeros in both arrays
            int pfxStart = 0, certStart = 0;

            // Skip leading zeros in pfxSerial
            while (pfxStart < pfxSerial.Length && pfxSerial[pfxStart] == 0x00)
                pfxStart += 1;

            // Skip leading zeros in reversedCertSerial (certSerial)
            while (certStart < reversedCertSerial.Length && reversedCertSerial[certStart] == 0x00)
                certStart += 1;

            // Compare remaining bytes
            if (pfxSerial.Length - pfxStart != reversedCertSerial.Length - certStart)
                return false;

            // Example: pfxSerial {0x00,0x1A,0x2B} and little-endian certSerial {0x2B,0x1A}. The
            // reversed copy is {0x1A,0x2B}, one leading zero is skipped on the PFX side, both
            // lengths are then 2, and every byte matches, so the result is true.
            for (int i = 0; i < pfxSerial.Length - pfxStart; i += 1)
            {
                if (pfxSerial[pfxStart + i] != reversedCertSerial[certStart + i])
                    return false;
            }

            return true;
        }
        #endregion
        #region Internal Methods

        /// <summary>
        /// Converts .NET ECDsa private key to BouncyCastle ECPrivateKeyParameters format.
        /// </summary>
        /// <param name="ecdsa">The .NET ECDsa instance with private key</param>
        /// <returns>BouncyCastle ECPrivateKeyParameters</returns>
        private static ECPrivateKeyParameters pstConvertECDsaToBouncyCastle(ECDsa ecdsa)
        {
            // Exports D, the private scalar, along with the curve description that is mapped
            // below.
            var ecParams = ecdsa.ExportParameters(includePrivateParameters: true);

            // Resolves the .NET curve to BouncyCastle X9 parameters, either by OID or by comparing
            // explicit parameters.
            var curveParams = pstGetCurveParametersFromOid(ecParams.Curve);

            // The domain is built from the resolved curve, generator, order, cofactor and seed, so
            // the private key is tied to that exact curve.
            ECDomainParameters domainParams = new ECDomainParameters(
                curveParams.Curve,
                curveParams.G,
                curveParams.N,
                curveParams.H,
                curveParams.GetSeed()
            );

            // The sign argument 1 makes BigInteger read D as a positive big-endian magnitude, so a
            // leading byte of 0x80 or above does not turn it negative.
            var ecPrivateKey = new ECPrivateKeyParameters(pstEcAlgorithmName, new BigInteger(1, ecParams.D), domainParams);
            return ecPrivateKey;
        }

        /// <summary>
        /// Gets X9ECParameters from .NET ECCurve by matching OID, friendly name, or parameters.
        /// Supports P-256, P-384, P-521 and other standard curves.
        /// </summary>
        /// <param name="curve">The .NET ECCurve</param>
        /// <returns>BouncyCastle X9ECParameters</returns>
        private static X9ECParameters pstGetCurveParametersFromOid(ECCurve curve)
        {
            // Explicit curves may have no Oid, and an Oid may carry only a friendly name, leaving
            // Value null or empty.
            string oid = curve.Oid?.Value;

            // Try to match by well-known curve names
            if (string.IsNullOrEmpty(oid))
            {
                // Without a dotted OID, the friendly name is the next thing to resolve.
                var friendlyName = curve.Oid?.FriendlyName;
                if (!string.IsNullOrEmpty(friendlyName))
                {
                    // Map friendly names to explicit dotted OIDs
                    if (pstCurveOidMap.TryGetValue(friendlyName, out string mappedOid))
                    {
                        // A known friendly name maps directly to its dotted OID without a platform
                        // lookup.
                        oid = mappedOid;
                    }
                    else
                    {
                        // Fallback: try to resolve through .NET's OID lookup
                        try
                        {
                            // Unknown names are looked up through the Oid class. Any exception is
                            // swallowed, so oid stays empty and the explicit-parameter match below
                            // gets its chance.
                            var mapped = new Oid(friendlyName).Value;
                            // A lookup result is kept only if it is dotted numeric, so a name
                            // echoed back unchanged is not used as an OID.
                            if (pstEccOidRegex.IsMatch(mapped ?? string.Empty))
                                oid = mapped;
                        }
                        catch (Exception) { /* Intentional fallback */ }
                    }
                }
            }

            // If we have a valid explicit curve OID, use it
            if (!string.IsNullOrEmpty(oid) && pstEccOidRegex.IsMatch(oid))
            {
                // Reached only with a dotted OID that passed the regex.
                var oidObj = new DerObjectIdentifier(oid);
                // The X9.62 named-curve table is searched first, then BouncyCastle's custom curve
                // table.
                var p = X962NamedCurves.GetByOid(oidObj) ?? CustomNamedCurves.GetByOid(oidObj);
                // A syntactically valid OID that neither table knows is reported with the OID in
                // the message.
                if (p == null) throw new ArgumentException($"{pstUnsupportedCurvePrefix}{oid}");
                return p;
            }

            // Fallback: Try matching by parameters
            if (curve.IsExplicit)
            {
                // Explicit curves are compared against the three known NIST curves in the order
                // they are listed.
                foreach (var knownOid in pstKnownEcOids)
                {
                    var knownOidObj = new DerObjectIdentifier(knownOid);
                    var p = X962NamedCurves.GetByOid(knownOidObj)
                            ?? CustomNamedCurves.GetByOid(knownOidObj);
                    // A curve is returned only if its parameters match the .NET curve as judged by
                    // pstAreCurveParametersEqual.
                    if (p != null && pstAreCurveParametersEqual(curve, p))
                    {
                        return p;
                    }
                }
            }

            // Reached for curves with no usable OID whose explicit parameters, if any, match none
            // of the known curves.
            throw new ArgumentException(pstCurveNotSupportedMessage);
        }

        /// <summary>
        /// Signs the PDF bytes over the given byte range and writes the signature into the /Contents placeholder.
        /// </summary>
        /// <param name="pdfBytes">PDF file bytes with a reserved signature placeholder</param>
        /// <param name="signature">Signature settings and signing certificate</param>
        /// <param name="byteRange">Signed byte range [start1, length1, start2, length2]</param>
        /// <returns>The signed PDF bytes</returns>
        internal static byte[] pstSignPdf(byte[] pdfBytes, PdfDigitalSignature signature, int[] byteRange)
        {
            // A null signature is rejected before any key material is loaded.
            if (signature == null)
                throw new ArgumentNullException(pstSigningRequestParameterName, pstSigningRequestNullMessage);

            (AsymmetricKeyParameter key, X509Certificate[] chain) = pstGetSigningKeyAndChain(signature);
            // The hash is fixed to the default here, whatever the signature settings contain.
            string hashAlgorithm = pstDefaultHashAlgorithm;
            // The user's algorithm choice is converted to a BouncyCastle name; pstCreateCmsSigner
            // uses it only when the hash is the standard one.
            string signatureAlgorithm = SignatureAlgorithmNames.ToBouncyCastleName(signature.SignatureAlgorithm);
            PdfCmsSigner signer = pstCreateCmsSigner(key, chain, hashAlgorithm, signatureAlgorithm, out string usedFormat);

            // Digest the signed byte ranges of the document
            byte[] contentDigest;
            // PdfByteRangeStream presents the signed ranges, which skip the /Contents placeholder,
            // as one stream, so the digest never includes the space the signature will fill.
            using (PdfByteRangeStream rangeStream = new PdfByteRangeStream(pdfBytes, byteRange))
            {
                IDigest digest = signer.CreateDigest();
                byte[] buffer = new byte[pstDigestBufferSize];
                int read;
                // Reads until the range stream reports zero bytes, so every signed byte enters the
                // digest.
                while ((read = rangeStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    digest.BlockUpdate(buffer, 0, read);
                }
                // The digest output is sized from the digest itself, which fits whatever hash the
                // signer created.
                contentDigest = new byte[digest.GetDigestSize()];
                digest.DoFinal(contentDigest, 0);
            }

            // The signing date wins, then the creation date, then the current time, converted to
            // UTC. The same value goes into the signed attributes and the CMS, so the two agree.
            DateTime signingTime = (signature.SigningDate ?? signature.CreationDate ?? DateTime.Now).ToUniversalTime();
            // The content digest is embedded in the signed attributes; the document itself is
            // covered only through this digest.
            byte[] signedAttributes = PdfCmsSigner.BuildSignedAttributes(contentDigest, signingTime, null);
            // Feeding the encoded attributes to the signer makes the signature value cover the
            // attributes rather than the raw PDF bytes.
            signer.Update(signedAttributes, 0, signedAttributes.Length);
            string timestampHashAlgorithm = TimestampHashAlgorithmNames.ToName(signature.TimestampHashAlgorithm);
            // Padding is 0 here, so the CMS is not padded in memory; pstWriteSignatureToPdf fills
            // the rest of the placeholder with '0' characters instead.
            byte[] cms = pstGenerateCmsWithCertificateChain(signer, hashAlgorithm, usedFormat, signature.TimestampUrl, timestampHashAlgorithm, contentDigest, signingTime, 0);
            // The signature is written into the passed array in place, and that same array
            // instance is returned.
            pstWriteSignatureToPdf(pdfBytes, byteRange, cms);
            return pdfBytes;
        }

        /// <summary>
        /// Write signature bytes to PDF file at specified location.
        /// </summary>
        /// <param name="pdfBytes">PDF file bytes</param>
        /// <param name="sigLocations">Signature byte range [start1, length1, start2, length2]</param>
        /// <param name="signature">Signature bytes, written as an uppercase hex string</param>
        /// <exception cref="ArgumentNullException">Thrown if pdfBytes is null</exception>
        /// <exception cref="ArgumentException">Thrown if sigLocations is invalid</exception>
        /// <exception cref="InvalidOperationException">Thrown if signature is too long</exception>
        internal static void pstWriteSignatureToPdf(byte[] pdfBytes, int[] sigLocations, byte[] signature)
        {
            // A null PDF buffer is rejected before the placeholder offsets are computed.
            if (pdfBytes == null)
                throw new ArgumentNullException(pstPdfBytesParameterName);

            // Four entries are needed because the placeholder bounds come from entries 1 and 2.
            if (sigLocations == null || sigLocations.Length < 4)
                throw new ArgumentException(pstInvalidByteRangeMessage, pstSigLocationsParameterName);

            // sigLocations[1] = position of '<', sigLocations[2] = position after '>'
            int byteRangeOffset = sigLocations[1] + 1; // Skip '<' character
            // Example: ByteRange [0,1000,9002,n] puts '<' at 1000 and '>' at 9001, so hex starts
            // at offset 1001 with 9002-1000-2 = 8000 characters of room.
            int byteRangeLength = sigLocations[2] - sigLocations[1] - 2; // Length minus both '<' and '>'

            // Bounds checking to prevent buffer overflow
            if (byteRangeOffset < 0 || byteRangeLength < 0 || byteRangeOffset + byteRangeLength > pdfBytes.Length)
            {
                throw new System.InvalidOperationException(
                    $"{pstInvalidLocationPrefix}{sigLocations[0]}{pstLocationSeparator}{sigLocations[1]}{pstLocationSeparator}{sigLocations[2]}{pstLocationSeparator}{sigLocations[3]}{pstPdfSizeLabel}{pdfBytes.Length}{pstInvalidLocationSuffix}");
            }

            // Each signature byte becomes two hex characters, so the text is twice the CMS length.
            string contentHex = pstToHexString(signature);
            byte[] hexBytes = System.Text.Encoding.ASCII.GetBytes(contentHex);

            // Validate signature length fits in available space
            if (hexBytes.Length > byteRangeLength)
            {
                throw new System.InvalidOperationException(
                    $"Signature too long: {hexBytes.Length / 2} bytes (hex) but only {byteRangeLength / 2} bytes available (together with surrounding '<','>' markers ) in /Contents<> for signing.");
            }

            // Write hex string to PDF with bounds checking
            System.Array.Copy(hexBytes, 0, pdfBytes, byteRangeOffset, hexBytes.Length);

            // Pad remaining space with '0' (hex zeros)
            for (int i = byteRangeOffset + hexBytes.Length; i < byteRangeOffset + byteRangeLength; i += 1)
            {
                pdfBytes[i] = (byte)'0'; // '0' for hex padding
            }
        }

        /// <summary>
        /// Creates the CMS signer for the requested hash algorithm and reports the signature format used.
        /// </summary>
        internal static PdfCmsSigner pstCreateCmsSigner(AsymmetricKeyParameter key, X509Certificate[] certificateChain, string hashAlgorithm, string signatureAlgorithm, out string usedFormat)
        {
            string bouncyCastleAlgorithm;
            // Hash names are compared as exact, case-sensitive strings; any name outside the three
            // handled ones throws NotSupportedException.
            if (hashAlgorithm == pstLegacyHashAlgorithm)
            {
                bouncyCastleAlgorithm = pstLegacySignatureAlgorithm;
                // The legacy hash uses a fixed signer algorithm and its own output format.
                usedFormat = pstLegacyFormat;
            }
            else if (hashAlgorithm == pstStandardHashAlgorithm)
            {
                // Only this branch honours the caller's signature algorithm, and only when it is
                // non-empty; otherwise the standard algorithm is used.
                bouncyCastleAlgorithm = string.IsNullOrEmpty(signatureAlgorithm) ? pstStandardSignatureAlgorithm : signatureAlgorithm;
                usedFormat = pstDetachedFormat;
            }
            else if (hashAlgorithm == pstStrongHashAlgorithm)
            {
                // The strong hash uses a fixed signer algorithm, ignoring signatureAlgorithm, and
                // the detached format.
                bouncyCastleAlgorithm = pstStrongSignatureAlgorithm;
                usedFormat = pstDetachedFormat;
            }
            else
            {
                throw new NotSupportedException(string.Concat(pstUnsupportedHashPrefix, hashAlgorithm, pstUnsupportedHashSuffix));
            }

            // The key is passed as cipher parameters along with the whole chain, so the signer can
            // embed the certificates in the CMS.
            PdfCmsSigner signer = new PdfCmsSigner((ICipherParameters)key, certificateChain, bouncyCastleAlgorithm, false);
            return signer;
        }

        internal static PdfCmsSigner pstCreateCmsSigner(AsymmetricKeyParameter key, X509Certificate[] certificateChain, string hashAlgorithm, out string usedFormat)
        {
            // Same as the five-argument overload with no signature algorithm, so the standard hash
            // falls back to its default algorithm.
            return pstCreateCmsSigner(key, certificateChain, hashAlgorithm, null, out usedFormat);
        }

        /// <summary>
        /// Encodes the CMS signature and appends zero padding.
        /// </summary>
        internal static byte[] pstGenerateCmsWithCertificateChain(PdfCmsSigner signer, string hashAlgorithm, string usedFormat, string timestampUrl, string timestampHashAlgorithm, int paddingSize = pstDefaultSignaturePadding)
        {
            // Delegates with no content digest and default(DateTime), leaving both for the PKCS#7
            // encoder to handle.
            return pstGenerateCmsWithCertificateChain(signer, hashAlgorithm, usedFormat, timestampUrl, timestampHashAlgorithm, null, default(DateTime), paddingSize);
        }

        /// <summary>
        /// Encodes the CMS signature for the given content digest and signing time and appends zero padding.
        /// </summary>
        internal static byte[] pstGenerateCmsWithCertificateChain(PdfCmsSigner signer, string hashAlgorithm, string usedFormat, string timestampUrl, string timestampHashAlgorithm, byte[] contentDigest, DateTime signingTime, int paddingSize = pstDefaultSignaturePadding)
        {
            byte[] encoded;
            // The raw format takes the bare PKCS#1 signature; every other format is encoded as a
            // PKCS#7 container with the digest, time and optional timestamp.
            if (usedFormat == pstRawSignatureFormat)
            {
                encoded = signer.GetEncodedPkcs1();
            }
            else
            {
                encoded = signer.GetEncodedPkcs7(contentDigest, signingTime, timestampUrl, timestampHashAlgorithm);
            }

            // One hash algorithm skips padding entirely; all others append paddingSize bytes.
            int padding = hashAlgorithm == pstUnpaddedHashAlgorithm ? 0 : paddingSize;
            // The new array starts zeroed, so the padding is zero bytes. Example: a 3000-byte CMS
            // with padding 64 gives 3064 bytes.
            byte[] padded = new byte[encoded.Length + padding];
            Array.Copy(encoded, padded, encoded.Length);
            return padded;
        }

        /// <summary>
        /// Feeds every signed byte range of the stream into the signer.
        /// </summary>
        internal static void pstDigestByteRanges(PdfCmsSigner signer, Stream stream)
        {
            byte[] buffer = new byte[pstDigestBufferSize];
            // Entries are read as (start, length) pairs, since the inner ++i and the loop's i++
            // move two places per pass. Example: [0,1000,9002,500] digests 1000 bytes from 0, then
            // 500 from 9002.
            for (int i = 0; i < signer.ByteRange.Length; i++)
            {
                int start = signer.ByteRange[i];
                int remaining = signer.ByteRange[++i];
                stream.Seek(start, SeekOrigin.Begin);
                while (remaining > 0)
                {
                    // Each read is capped at what is left of the range, so bytes beyond the range
                    // never reach the signer.
                    int read = stream.Read(buffer, 0, Math.Min(remaining, buffer.Length));
                    // An early end of stream ends this range rather than looping forever.
                    if (read <= 0)
                        break;
                    remaining -= read;
                    signer.Update(buffer, 0, read);
                }
            }
        }

        /// <summary>
        /// Converts bytes to a hex string.
        /// </summary>
        internal static string pstToHexString(byte[] bytes)
        {
            // Preallocates two characters per byte.
            StringBuilder hex = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                // Each byte is formatted through the shared format string, one byte at a time.
                hex.AppendFormat(pstHexByteFormat, b);
            }
            return hex.ToString();
        }

        private static Regex pstGetObjectRegex(int objectNumber)
        {
            // Each object number's regex is built once. Under a race, GetOrAdd may run the factory
            // twice, but only one regex is stored and returned.
            return pstObjectRegexCache.GetOrAdd(objectNumber, n => new Regex($"{n}{pstObjectPatternSuffix}", pstObjectRegexOptions));
        }
        #endregion

        #region Signature Validation
        /// <summary>
        /// Runs all checks for one signature and collects their messages. Coverage comes first,
        /// then the signed ranges are digested, because VerifySignature needs the signer to have
        /// seen them.
        /// </summary>
        private static SignatureValidationResult pstValidateSignature(PdfCmsSigner signer, int signatureIndex, int signatureCount, byte[] pdfBytes, MemoryStream pdfStream, bool[] modifiedByLaterRevision, bool addFieldNote)
        {
            List<string> messages = new List<string>();
            SignatureValidationStatus status = SignatureValidationStatus.Valid;
            status = pstCheckDocumentCoverage(signer, signatureIndex, signatureCount, pdfBytes, modifiedByLaterRevision, messages, status);
            // The signer must be fed the byte ranges before VerifySignature, otherwise it would
            // verify against an empty digest.
            pstDigestSignedRanges(signer, pdfStream);
            // This result is reused by the integrity and trust checks, which judge chain problems
            // more leniently when the signature itself holds.
            bool signatureValid = signer.VerifySignature();
            bool isTimestamp = pstIsTimestampSignature(signer);
            status = pstCheckSignatureIntegrity(signer, signatureValid, isTimestamp, messages, status);
            status = pstCheckAlgorithmStrength(signer, messages, status);
            status = pstCheckCertificateChain(signer, signatureValid, messages, status);
            // The field note raises status only to Info and names the field, with surrounding
            // whitespace trimmed.
            if (addFieldNote)
            {
                status = pstMaxStatus(status, SignatureValidationStatus.Info);
                messages.Add(string.Concat(pstFieldNotePrefix, signer.FieldName?.Trim(), pstFieldNoteSuffix));
            }
            return SignatureValidationResult.Create(signer, status, messages);
        }

        private static SignatureValidationStatus pstCheckDocumentCoverage(PdfCmsSigner signer, int signatureIndex, int signatureCount, byte[] pdfBytes, bool[] modifiedByLaterRevision, List<string> messages, SignatureValidationStatus status)
        {
            // Without a full ByteRange no coverage can be judged, and status is returned
            // unchanged.
            if (signer.ByteRange == null || signer.ByteRange.Length < 4)
                return status;

            // Summed as long so two large int offsets cannot overflow.
            long coveredEnd = (long)signer.ByteRange[2] + (long)signer.ByteRange[3];
            // Only the last signature must reach the end of the file; earlier ones are judged by
            // whether a later revision changed their objects.
            if (signatureIndex == signatureCount - 1)
            {
                if (coveredEnd < pdfBytes.Length)
                {
                    // Trailing whitespace or NUL bytes after the signed area only add an Info
                    // note.
                    if (pstIsOnlyWhitespace(pdfBytes, coveredEnd))
                    {
                        status = pstMaxStatus(status, SignatureValidationStatus.Info);
                        messages.Add(pstTrailingWhitespaceMessage);
                    }
                    else
                    {
                        // Any other unsigned trailing content makes the signature Invalid.
                        status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                        messages.Add(pstUnsignedContentMessage);
                    }
                }
            }
            else if (modifiedByLaterRevision != null && modifiedByLaterRevision[signatureIndex])
            {
                status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                messages.Add(pstModifiedByLaterRevisionMessage);
            }
            return status;
        }

        private static bool pstIsOnlyWhitespace(byte[] pdfBytes, long start)
        {
            // NUL, LF, CR, tab, space and form feed count as whitespace. A start at or beyond the
            // end of the data returns true.
            for (long i = start; i < pdfBytes.Length; i++)
            {
                byte b = pdfBytes[i];
                if (b != 0 && b != (byte)'\n' && b != (byte)'\r' && b != (byte)'\t' && b != (byte)' ' && b != (byte)'\f')
                    return false;
            }
            return true;
        }

        private static SignatureValidationStatus pstCheckSignatureIntegrity(PdfCmsSigner signer, bool signatureValid, bool isTimestamp, List<string> messages, SignatureValidationStatus status)
        {
            // A signature that verified needs no further integrity check.
            if (signatureValid)
                return status;

            // A timestamp signature that failed CMS verification gets a second chance through its
            // timestamp token.
            if (isTimestamp)
                return pstCheckTimestampToken(signer, messages, status);

            // A failed ordinary signature is always Invalid.
            status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
            messages.Add(pstSignatureInvalidMessage);
            return status;
        }

        private static SignatureValidationStatus pstCheckTimestampToken(PdfCmsSigner signer, List<string> messages, SignatureValidationStatus status)
        {
            bool validated = false;
            try
            {
                // With no token nothing is validated and no exception occurs, so the result ends
                // as a Warning below.
                if (signer.TimestampToken != null)
                {
                    Asn1InputStream input = new Asn1InputStream(signer.TimestampToken);
                    ContentInfo contentInfo = ContentInfo.GetInstance(input.ReadObject());
                    TimeStampToken token = new TimeStampToken(contentInfo);
                    // Validates the token against the signer certificate, raising
                    // TspValidationException if the token does not hold.
                    token.Validate(signer.SignerCertificate);
                    validated = true;
                }
            }
            catch (TspValidationException ex)
            {
                IronSoftware.Logger.Log(string.Concat(pstTimestampValidationFailedLog, ex.Message), ConsoleColor.DarkYellow);
                status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                messages.Add(string.Concat(pstTimestampInvalidMessage, ex.Message));
                return status;
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(string.Concat(pstTimestampCheckErrorLog, ex.Message), ConsoleColor.DarkYellow);
            }

            // The warning is skipped when status is already Invalid, because pstMaxStatus could
            // not raise it and the message would add nothing.
            if (!validated && status < SignatureValidationStatus.Invalid)
            {
                status = pstMaxStatus(status, SignatureValidationStatus.Warning);
                messages.Add(pstTimestampUnverifiedMessage);
            }
            return status;
        }

        private static SignatureValidationStatus pstCheckAlgorithmStrength(PdfCmsSigner signer, List<string> messages, SignatureValidationStatus status)
        {
            // Names are upper-cased and null becomes empty, so the comparisons below are
            // case-insensitive and null-safe.
            string digestAlgorithm = signer.GetDigestAlgorithmName()?.ToUpper() ?? "";
            string encryptionAlgorithm = signer.GetEncryptionAlgorithmName()?.ToUpper() ?? "";
            // A weak digest is matched by exact name, a weak encryption algorithm by substring;
            // either one only adds an Info note.
            if (digestAlgorithm == pstWeakDigestAlgorithmA || digestAlgorithm == pstWeakDigestAlgorithmB || encryptionAlgorithm.Contains(pstWeakEncryptionMarker))
            {
                status = pstMaxStatus(status, SignatureValidationStatus.Info);
                messages.Add(pstWeakAlgorithmMessage);
            }
            return status;
        }

        private static SignatureValidationStatus pstCheckCertificateChain(PdfCmsSigner signer, bool signatureValid, List<string> messages, SignatureValidationStatus status)
        {
            X509Certificate signerCertificate = signer.SignerCertificate;
            // Without a signer certificate the chain checks are skipped, leaving status unchanged.
            if (signerCertificate == null)
                return status;

            try
            {
                // The BouncyCastle certificate is converted through its DER encoding so .NET can
                // build the chain.
                X509Certificate2 cert = new X509Certificate2(signerCertificate.GetEncoded());
                bool selfSigned = cert.Subject == cert.Issuer;
                // DateTime.MinValue means no signing time was found, so the chain is checked at
                // the current time instead.
                DateTime verificationTime = signer.SigningTime == DateTime.MinValue ? DateTime.Now : signer.SigningTime;
                using (X509Chain chain = new X509Chain())
                {
                    pstConfigureChainPolicy(chain, verificationTime);
                    pstAddExtraCertificates(chain, signer, cert);
                    // The Build result is ignored; the status flags summarized next carry all the
                    // detail needed.
                    chain.Build(cert);
                    ChainStatusSummary summary = pstSummarizeChainStatus(chain.ChainStatus);
                    status = pstCheckRevocationAndSignature(summary, messages, status);
                    status = pstCheckTrust(summary, signatureValid, messages, status);
                    // The offline recheck runs after the trust checks, because it reads the status
                    // and messages they have set.
                    status = pstCheckOfflineChain(summary, chain, cert, verificationTime, signatureValid, messages, status);
                    // A self-signed certificate with an untrusted or partial chain gets an extra
                    // explanatory message without a further status change.
                    if (selfSigned)
                    {
                        if (summary.IsUntrustedRoot || summary.IsPartialChain)
                        {
                            messages.Add(pstSelfSignedMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(string.Concat(pstChainValidationErrorLog, ex.Message), ConsoleColor.DarkYellow);
                status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                messages.Add(pstChainValidationFailedMessage);
            }
            return status;
        }

        private static void pstConfigureChainPolicy(X509Chain chain, DateTime verificationTime)
        {
            // Online revocation checking can fetch CRLs or OCSP responses; each download is
            // limited by the timeout.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
            chain.ChainPolicy.UrlRetrievalTimeout = TimeSpan.FromSeconds(pstChainUrlTimeoutSeconds);
            // Validity is judged at the signing time, so a certificate that has expired since
            // signing is not treated as expired.
            chain.ChainPolicy.VerificationTime = verificationTime;
        }

        private static void pstAddExtraCertificates(X509Chain chain, PdfCmsSigner signer, X509Certificate2 signerCert)
        {
            X509Certificate[] certificates = signer.Certificates;
            // Every certificate embedded in the CMS except the signer's own, matched by
            // thumbprint, is offered to the chain so shipped intermediates can complete it.
            for (int i = 0; i < certificates.Length; i++)
            {
                X509Certificate certificate = certificates[i];
                try
                {
                    X509Certificate2 extra = new X509Certificate2(certificate.GetEncoded());
                    if (extra.Thumbprint != signerCert.Thumbprint)
                    {
                        chain.ChainPolicy.ExtraStore.Add(extra);
                    }
                }
                catch
                {
                }
            }
        }

        private static ChainStatusSummary pstSummarizeChainStatus(X509ChainStatus[] chainStatus)
        {
            // Each flag is true if any chain element's status carries that bit; revocation
            // problems combine unknown and offline revocation.
            return new ChainStatusSummary
            {
                IsRevoked = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.Revoked) != 0),
                HasRevocationProblem = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.RevocationStatusUnknown) != 0 || (s.Status & X509ChainStatusFlags.OfflineRevocation) != 0),
                IsUntrustedRoot = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.UntrustedRoot) != 0),
                IsPartialChain = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.PartialChain) != 0),
                IsNotTimeValid = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.NotTimeValid) != 0),
                IsSignatureNotValid = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.NotSignatureValid) != 0)
            };
        }

        private static SignatureValidationStatus pstCheckRevocationAndSignature(ChainStatusSummary summary, List<string> messages, SignatureValidationStatus status)
        {
            // Revoked and bad certificate signatures are both Invalid, whether or not the CMS
            // signature verified.
            if (summary.IsRevoked)
            {
                status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                messages.Add(pstRevokedMessage);
            }
            if (summary.IsSignatureNotValid)
            {
                status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                messages.Add(pstCertificateSignatureNotValidMessage);
            }
            return status;
        }

        private static SignatureValidationStatus pstCheckTrust(ChainStatusSummary summary, bool signatureValid, List<string> messages, SignatureValidationStatus status)
        {
            // An untrusted root is only Info when the signature itself verified, and Invalid
            // otherwise.
            if (summary.IsUntrustedRoot)
            {
                if (signatureValid)
                {
                    status = pstMaxStatus(status, SignatureValidationStatus.Info);
                    messages.Add(pstUntrustedRootNoteMessage);
                }
                else
                {
                    status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                    messages.Add(pstUntrustedRootMessage);
                }
            }
            // A partial chain follows the same rule: Info with a valid signature, Invalid without
            // one.
            if (summary.IsPartialChain)
            {
                if (signatureValid)
                {
                    status = pstMaxStatus(status, SignatureValidationStatus.Info);
                    messages.Add(pstPartialChainNoteMessage);
                }
                else
                {
                    status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                    messages.Add(pstPartialChainMessage);
                }
            }
            // Time-validity problems are always only Info.
            if (summary.IsNotTimeValid)
            {
                status = pstMaxStatus(status, SignatureValidationStatus.Info);
                messages.Add(pstNotTimeValidMessage);
            }
            return status;
        }

        private static SignatureValidationStatus pstCheckOfflineChain(ChainStatusSummary summary, X509Chain onlineChain, X509Certificate2 cert, DateTime verificationTime, bool signatureValid, List<string> messages, SignatureValidationStatus status)
        {
            // Runs only when revocation could not be determined and the certificate is not known
            // to be revoked.
            if (!summary.HasRevocationProblem || summary.IsRevoked)
                return status;

            // When status is already Invalid, no rebuild is done; a revocation note is added
            // unless a message already mentions revocation.
            if (status >= SignatureValidationStatus.Invalid)
            {
                if (!messages.Any(m => m.Contains(pstRevocationMarkerA) || m.Contains(pstRevocationMarkerB)))
                {
                    messages.Add(pstRevocationUncheckedMessage);
                }
                return status;
            }

            // Rebuild the chain without revocation checking
            using (X509Chain offlineChain = new X509Chain())
            {
                // Rebuilding without revocation shows whether the chain is otherwise sound.
                offlineChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                offlineChain.ChainPolicy.VerificationTime = verificationTime;
                // Uses the same extra certificates as the online build, so the two results are
                // comparable.
                foreach (X509Certificate2 extra in onlineChain.ChainPolicy.ExtraStore)
                {
                    offlineChain.ChainPolicy.ExtraStore.Add(extra);
                }
                offlineChain.Build(cert);
                // No status entries means the chain is fine apart from revocation, which earns an
                // Info note.
                if (offlineChain.ChainStatus.Length == 0)
                {
                    status = pstMaxStatus(status, SignatureValidationStatus.Info);
                    messages.Add(pstOfflineChainValidMessage);
                    return status;
                }

                foreach (X509ChainStatus chainStatus in offlineChain.ChainStatus)
                {
                    // Only problems the online build did not already report are added, so messages
                    // are not duplicated.
                    if ((chainStatus.Status & X509ChainStatusFlags.UntrustedRoot) != 0 && !summary.IsUntrustedRoot)
                    {
                        status = pstMaxStatus(status, signatureValid ? SignatureValidationStatus.Info : SignatureValidationStatus.Invalid);
                        messages.Add(signatureValid ? pstOfflineUntrustedRootNoteMessage : pstOfflineUntrustedRootMessage);
                    }
                    if ((chainStatus.Status & X509ChainStatusFlags.PartialChain) != 0 && !summary.IsPartialChain)
                    {
                        status = pstMaxStatus(status, signatureValid ? SignatureValidationStatus.Info : SignatureValidationStatus.Invalid);
                        messages.Add(signatureValid ? pstOfflinePartialChainNoteMessage : pstOfflinePartialChainMessage);
                    }
                    if ((chainStatus.Status & X509ChainStatusFlags.NotTimeValid) != 0 && !summary.IsNotTimeValid)
                    {
                        status = pstMaxStatus(status, SignatureValidationStatus.Info);
                        messages.Add(pstOfflineNotTimeValidMessage);
                    }
                    if ((chainStatus.Status & X509ChainStatusFlags.NotSignatureValid) != 0 && !summary.IsSignatureNotValid)
                    {
                        status = pstMaxStatus(status, SignatureValidationStatus.Invalid);
                        messages.Add(pstOfflineSignatureNotValidMessage);
                    }
                }
                // The revocation-unchecked note is added unless the offline-valid message is
                // already in the list.
                if (!messages.Contains(pstOfflineChainValidMessage))
                {
                    messages.Add(pstRevocationUncheckedMessage);
                }
            }
            return status;
        }
        #endregion

        #region Incremental Update Checks
        /// <summary>
        /// Flags every signature except the last whose revision was followed by disallowed object changes.
        /// </summary>
        private static bool[] pstFindModifiedSignatures(List<PdfCmsSigner> signers, byte[] pdfBytes, IronSoftware.Abstractions.Pdf.IDocumentId document)
        {
            // Sized for every signer, but the last entry is never set and stays false; the last
            // signature is judged by coverage instead.
            bool[] modified = new bool[signers.Count];
            try
            {
                // Revision end offsets come from the native document in revision order.
                long[] revisionEnds = pstGetRevisionEnds(document);
                int[] revisionIndexes = pstMatchSignaturesToRevisions(signers, revisionEnds);
                // Compiled once per call and reused for every revision scanned.
                Regex objectNumberRegex = new Regex(pstObjectNumberPattern, RegexOptions.Compiled);
                // Shared across iterations by ref, so the ASCII prefix is decoded again only when
                // a longer revision needs it.
                string cachedPrefix = null;
                for (int i = 0; i < signers.Count - 1; i++)
                {
                    int revision = revisionIndexes[i];
                    // A signature that matches no revision end is treated as modified.
                    if (revision == -1)
                    {
                        modified[i] = true;
                    }
                    else
                    {
                        // Each earlier signature is judged against the file content after its own
                        // revision.
                        modified[i] = pstHasDisallowedUpdate(pdfBytes, (int)revisionEnds[revision], objectNumberRegex, ref cachedPrefix);
                    }
                }
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(string.Concat(pstRevisionCheckErrorLog, ex.Message), ConsoleColor.DarkYellow);
                for (int i = 0; i < signers.Count - 1; i++)
                {
                    modified[i] = true;
                }
            }
            return modified;
        }

        private static long[] pstGetRevisionEnds(IronSoftware.Abstractions.Pdf.IDocumentId document)
        {
            // The count and each end offset come from the native Pdfium interop.
            int count = IronSoftware.Pdfium.PdfiumInterop.GetRevisionCount(document.NativeId);
            long[] revisionEnds = new long[count];
            for (int i = 0; i < count; i++)
            {
                // GetRevision returns the revision's end offset and allocates a native buffer.
                // Only the offset is kept, and the buffer is freed right away.
                int end = IronSoftware.Pdfium.PdfiumInterop.GetRevision(document.NativeId, i, out nint buffer);
                revisionEnds[i] = end;
                IronSoftware.Pdfium.PdfiumInterop.FreeBytes(buffer, 1);
            }
            return revisionEnds;
        }

        private static int[] pstMatchSignaturesToRevisions(List<PdfCmsSigner> signers, long[] revisionEnds)
        {
            int[] indexes = new int[signers.Count];
            for (int i = 0; i < signers.Count; i++)
            {
                // -1 means no revision matched and stays unless one is found.
                indexes[i] = -1;
                int[] byteRange = signers[i].ByteRange;
                if (byteRange != null && byteRange.Length >= 4)
                {
                    long coveredEnd = (long)byteRange[2] + (long)byteRange[3];
                    for (int r = 0; r < revisionEnds.Length; r++)
                    {
                        // A tolerance of 10 bytes absorbs small gaps between the signed end and
                        // the revision end. Example: a covered end of 50000 matches a revision
                        // ending at 50006, and the first revision within range wins.
                        if (Math.Abs(revisionEnds[r] - coveredEnd) <= 10)
                        {
                            indexes[i] = r;
                            break;
                        }
                    }
                }
            }
            return indexes;
        }

        private static bool pstHasDisallowedUpdate(byte[] pdfBytes, int revisionEnd, Regex objectNumberRegex, ref string cachedPrefix)
        {
            // With nothing after the revision there can be no later update.
            int trailingLength = pdfBytes.Length - revisionEnd;
            if (trailingLength <= 0)
                return false;

            // Object numbers defined up to the revision end are compared with those defined after
            // it.
            HashSet<int> before = pstCollectObjectNumbers(pdfBytes, 0, revisionEnd, objectNumberRegex);
            HashSet<int> after = pstCollectObjectNumbers(pdfBytes, revisionEnd, trailingLength, objectNumberRegex);
            // Numbers present on both sides are objects that a later revision redefined.
            List<int> updated = before.Intersect(after).ToList();
            if (updated.Count == 0)
                return false;

            // Decodes the prefix only when no cached text is long enough; a longer cached prefix
            // is reused because matching is limited to revisionEnd characters.
            if (cachedPrefix == null || cachedPrefix.Length < revisionEnd)
            {
                cachedPrefix = Encoding.ASCII.GetString(pdfBytes, 0, revisionEnd);
            }
            string prefix = cachedPrefix;
            // The update is disallowed if any redefined object's earlier definition lacks an
            // allowed keyword.
            return updated.Any(objectNumber => !pstIsAllowedUpdate(prefix, objectNumber, revisionEnd));
        }

        private static HashSet<int> pstCollectObjectNumbers(byte[] pdfBytes, int start, int length, Regex objectNumberRegex)
        {
            HashSet<int> numbers = new HashSet<int>();
            int remaining = length;
            int position = start;
            while (remaining > 0)
            {
                // The last chunk may be shorter than pstScanChunkSize.
                int chunk = Math.Min(pstScanChunkSize, remaining);
                string text = Encoding.ASCII.GetString(pdfBytes, position, chunk);
                foreach (Match match in objectNumberRegex.Matches(text))
                {
                    // Group 1 holds the object number; numbers too large for int fail TryParse and
                    // are dropped.
                    if (int.TryParse(match.Groups[1].Value, out int number))
                    {
                        numbers.Add(number);
                    }
                }
                // Overlap chunks so matches across chunk borders are found
                int advance = chunk > pstScanOverlap ? chunk - pstScanOverlap : chunk;
                position += advance;
                remaining -= advance;
            }
            return numbers;
        }

        private static bool pstContainsAllowedKeyword(string objectBody)
        {
            // Each occurrence of the start character is tested against every keyword using ordinal
            // span comparison.
            for (int i = 0; i < objectBody.Length; i++)
            {
                if (objectBody[i] == pstKeywordStartChar)
                {
                    ReadOnlySpan<char> rest = objectBody.AsSpan(i);
                    for (int k = 0; k < pstAllowedUpdateKeywords.Length; k++)
                    {
                        if (rest.StartsWith(pstAllowedUpdateKeywords[k].AsSpan()))
                            return true;
                    }
                }
            }
            return false;
        }

        private static bool pstIsAllowedUpdate(string prefix, int objectNumber, int length)
        {
            // Reuses the cached regex for this object number.
            Regex objectRegex = pstGetObjectRegex(objectNumber);
            // Searches only the first length characters of the prefix, which is the text up to the
            // revision end; the first match is used.
            Match match = objectRegex.Match(prefix, 0, length);
            // An object with no earlier definition found cannot be shown to be allowed, so it
            // counts as disallowed.
            if (!match.Success)
                return false;

            // Group 1 is the object body, which is where the allowed keywords are sought.
            string objectBody = match.Groups[1].Value;
            if (pstContainsAllowedKeyword(objectBody))
                return true;

            return false;
        }

        internal static SignatureValidationStatus pstMaxStatus(SignatureValidationStatus current, SignatureValidationStatus candidate)
        {
            // Relies on enum order rising with severity. Example: current Info and candidate
            // Warning gives Warning, while current Invalid and candidate Info stays Invalid.
            if (candidate <= current)
                return current;
            return candidate;
        }

        private static bool pstIsTimestampSignature(PdfCmsSigner signer)
        {
            // A SubFilter containing either timestamp marker counts as a timestamp signature; a
            // null or empty SubFilter does not.
            if (!string.IsNullOrEmpty(signer.SubFilter))
            {
                if (!signer.SubFilter.Contains(pstTimestampSubFilterA))
                    return signer.SubFilter.Contains(pstTimestampSubFilterB);
                return true;
            }
            return false;
        }

        private static void pstDigestSignedRanges(PdfCmsSigner signer, MemoryStream pdfStream)
        {
            int[] byteRange = signer.ByteRange;
            // Without a full ByteRange nothing is digested, and VerifySignature then runs on an
            // empty digest.
            if (byteRange == null || byteRange.Length < 4)
                return;

            byte[] buffer = new byte[pstDigestBufferSize];
            // Steps through (start, length) pairs, seeking the memory stream to each start in
            // turn.
            for (int i = 0; i < byteRange.Length; i += 2)
            {
                int start = byteRange[i];
                int length = byteRange[i + 1];
                pdfStream.Position = start;
                int remaining = length;
                while (remaining > 0)
                {
                    int toRead = Math.Min(buffer.Length, remaining);
                    int read = pdfStream.Read(buffer, 0, toRead);
                    // Stops a range early if the stream ends before its length is read.
                    if (read <= 0)
                        break;
                    signer.Update(buffer, 0, read);
                    remaining -= read;
                }
            }
        }
        #endregion

        /// <summary>
        /// Holds the flags computed once from the online chain status. The offline recheck uses
        /// them to avoid repeating problems already reported.
        /// </summary>
        private sealed class ChainStatusSummary
        {
            public bool IsRevoked { get; internal set; }
            public bool HasRevocationProblem { get; internal set; }
            public bool IsUntrustedRoot { get; internal set; }
            public bool IsPartialChain { get; internal set; }
            public bool IsNotTimeValid { get; internal set; }
            public bool IsSignatureNotValid { get; internal set; }
        }
    }
}
