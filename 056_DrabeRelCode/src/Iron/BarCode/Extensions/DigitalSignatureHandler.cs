/*
 * Creates and checks PDF digital signatures. To sign, CreateSignatureGenerator picks algorithms
 * from a certification level. The signed byte ranges are then fed into the resulting
 * PdfSignatureRecord, and the zero-padded BLOB from CreateSignatureDictionary is written as
 * lowercase hex into the PDF's contents placeholder. To validate, ValidateSignatures can first
 * compute, once, which earlier revisions were altered by later updates. It then hashes each
 * signature's byte ranges from one shared stream, verifies the signature, and runs revision,
 * integrity, algorithm and certificate-chain checks. Each check takes the current DssModel and
 * returns it passed through ApplyMoreSevere, so a signature's result can only become more severe
 * while its reasons collect in one warning list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Stateless helper: all members are static, and the only shared state is the read-only tables
/// below and a concurrent regex cache.
/// </summary>
internal class DigitalSignatureHandler
{
    // Known signature filters
    private static readonly string[] KnownSignatureFilters = 
    {
        "Adobe.PPKLite",
        "Entrust.PPKEF",
        "CICI.SignIt",
        "VeriSign.PPKVS",
        "GlobalSign",
        "GlobalSign PortableDocumentFormat",
        "DigiSign",
        "Adobe.PPKMS"
    };

    // Known signing authorities
    private static readonly (string Anchor, string Issuer)[] KnownSigningAuthorities = new[]
    {
        ("https://ns.adobe.com/pdf/ca/index.html", "Adobe"),
        ("https://eutl.certipost.be/ECerts/PMO/pmoadobe.der", "certipost"),
        ("http://www.entrust.net/rootcerts (OID.1.2.840.113533.7.68.53)", "certipost")
    };

    // Precompiled regex pool for byte range patterns
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<int, System.Text.RegularExpressions.Regex> ByteRangeRegexCache = new();
    private const int MAX_BYTERANGE_REGEX_CACHE_SIZE = 10;

    /// <summary>
    /// Builds a generator for the given certification level and returns its padded signature bytes
    /// right away. No document bytes go through Update in this overload, and the algorithm name
    /// chosen for the level comes back through algorithm.
    /// </summary>
    internal static byte[] SignPdf(
        Org.BouncyCastle.Crypto.AsymmetricKeyParameter privateKey,
        Org.BouncyCastle.X509.X509Certificate[] chain,
        string certificationLevel,
        string timestampUrl,
        string hashAlgorithm,
        out string algorithm)
    {
        var generator = CreateSignatureGenerator(privateKey, chain, certificationLevel, out algorithm);
        var signature = CreateSignatureDictionary(generator, certificationLevel, algorithm, timestampUrl, hashAlgorithm);
        return signature;
    }

    /// <summary>
    /// Returns the signer's chain for embedding. When the chain builds, X509Chain lists the
    /// end-entity certificate first and then its issuers.
    /// </summary>
    public static List<X509Certificate2> BuildCertificateChain(X509Certificate2 certificate)
    {
        // A certificate whose subject equals its issuer is taken as self-signed and returned
        // alone, without building a chain.
        if (certificate.Subject == certificate.Issuer)
        {
            return new List<X509Certificate2> { certificate };
        }

        var chain = new X509Chain();
        // Revocation is not checked while gathering the chain for signing, so no network lookups
        // happen here.
        chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
        // The boolean result is not consulted; whatever elements the build produced are used, even
        // for an incomplete chain.
        var built = chain.Build(certificate);

        var chainList = new List<X509Certificate2>();
        if (chain.ChainElements.Count > 0)
        {
            for (int i = 0; i < chain.ChainElements.Count; i++)
            {
                chainList.Add(chain.ChainElements[i].Certificate);
            }
        }
        else
        {
            // Fallback when the build yields no elements, so the list always holds at least the
            // signer's own certificate.
            chainList.Add(certificate);
        }

        return chainList;
    }

    /// <summary>
    /// Signs the PDF bytes and writes the signature into the reserved contents placeholder.
    /// </summary>
    /// <param name="input">The input PDF bytes to sign.</param>
    /// <param name="options">The certificate and timestamp settings used for signing.</param>
    /// <param name="byteRange">The byte ranges of the PDF that are covered by the signature.</param>
    /// <returns>The signed PDF bytes.</returns>
    internal static byte[] SignPdf(byte[] input, DigitalSignatureData options, int[] byteRange)
    {
        // Argument check done first, because every later step reads options.Certificate.
        if (options == null)
        {
            throw new ArgumentNullException("cert", "Certificate cannot be null");
        }

        var cert = options.Certificate;
        var privateKey = cert.PrivateKey;

        if (privateKey == null)
        {
            throw new InvalidKeyException("Private key not found in X509Certificate.");
        }

        // Converts the .NET private key into a BouncyCastle key so it can be passed to
        // CreateSignatureGenerator.
        var asymmKeyPar = DotNetUtilities.GetKeyPair(privateKey).Private;
        var certificateChain = BuildCertificateChain(cert);

        // The level is fixed here, so this path always yields the SHA256 digest with the
        // SHA256withRSA algorithm name and 64 bytes of padding.
        string algorithm, certificationLevel = "No Changes Allowed";

        var generator = CreateSignatureGenerator(asymmKeyPar, certificateChain.Select(DotNetUtilities.FromX509Certificate).ToArray(), certificationLevel, out algorithm);
        
        // Streams only the bytes covered by byteRange through the generator, in 64 KB blocks,
        // until Read returns 0. This must finish before CreateSignatureDictionary asks for the
        // BLOB.
        using (var stream = new ByteRangeStream(input, byteRange))
        {
            var buffer = new byte[65536];
            int read = 0;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                generator.Update(buffer, 0, read);
            }
        }

        // Maps the timestamp hash option to the name passed on to the timestamp request; any value
        // other than SHA256 or SHA512 falls back to SHA1.
        string hashAlgorithm = options.TimestampHashAlgorithm switch
        {
            TimestampHashAlgorithms.SHA256 => "SHA256",
            TimestampHashAlgorithms.SHA512 => "SHA512",
            _ => "SHA1"
        };

        var paddedSignature = CreateSignatureDictionary(generator, certificationLevel, algorithm, options.TimestampUrl, hashAlgorithm);

        var signatureHex = BytesToHex(paddedSignature);
        var signatureBytes = System.Text.Encoding.ASCII.GetBytes(signatureHex);
        // byteRange[1] is the length of the first signed range, i.e. the offset of the contents
        // placeholder's opening delimiter, and the +1 starts writing just after it. For example,
        // ByteRange [0, 840, 960, 200] writes from offset 841. input is changed in place and
        // returned, and Array.Copy throws if the hex text would run past the end of the array.
        Array.Copy(signatureBytes, 0, input, byteRange[1] + 1, signatureBytes.Length);
        
        return input;
    }

    internal static List<DigitalSignatureModel> ValidateSignatures(List<PdfSignatureRecord> signatures, byte[] pdfBytes, IronSoftware.Abstractions.Pdf.IDocumentId documentId, bool checkRevisions = false)
    {
        var results = new List<DigitalSignatureModel>();
        
        // Pre-calculate revision checks once (they don't change during validation)
        var revisions = checkRevisions ? CalculatePdfRevisions(signatures, pdfBytes, documentId) : null;
        // One stream serves all signatures; HashSignedRanges sets its Position for each range, so
        // the order in which signatures are processed does not affect what is read.
        using var ms = new MemoryStream(pdfBytes);
        for (int i = 0; i < signatures.Count; i++)
        {
            var signature = signatures[i];
            // The index and total are passed so that the last signature can be checked against the
            // full file length rather than against the revision flags.
            var result = ProcessSignature(signature, i, signatures.Count, pdfBytes, ms, revisions);
            results.Add(result);
        }
        return results;
    }

    /// <summary>
    /// Creates a signature generator with proper information.
    /// </summary>
    internal static PdfSignatureRecord CreateSignatureGenerator(
        Org.BouncyCastle.Crypto.AsymmetricKeyParameter privateKey,
        Org.BouncyCastle.X509.X509Certificate[] chain,
        string certificationLevel,
        out string algorithm)
    {
        string denestedAlgorithm;
        bool rsaAlgorithm;

        // Maps each supported level to a digest name, an algorithm name returned through the out
        // parameter, and a flag for PdfSignatureRecord. For example, "Form Filling Allowed" gives
        // digest SHA1 and name SHA1withRSA. Any other string, including a different letter case,
        // throws NotSupportedException.
        switch (certificationLevel)
        {
            case "No Changes Allowed":
                denestedAlgorithm = "SHA256";
                algorithm = "SHA256withRSA";
                rsaAlgorithm = false;
                break;
            case "Existing Signatures Valid":
                denestedAlgorithm = "SHA256";
                algorithm = "SHA512withECDSA";
                rsaAlgorithm = true;
                break;
            case "Form Filling Allowed":
                denestedAlgorithm = "SHA1";
                algorithm = "SHA1withRSA";
                rsaAlgorithm = false;
                break;
            default:
                throw new NotSupportedException("Certification level '" + certificationLevel + "' is not supported.");
        }

        var generator = new PdfSignatureRecord(privateKey, chain, denestedAlgorithm, rsaAlgorithm);
        return generator;
    }

    /// <summary>
    /// Creates the padded signature bytes.
    /// </summary>
    internal static byte[] CreateSignatureDictionary(
        PdfSignatureRecord generator,
        string certificationLevel,
        string algorithm,
        string timestampUrl,
        string hashAlgorithm)
    {
        byte[] signature;
        // Only the SHA1withRSA name takes the overload without a timestamp URL, so that level
        // never asks for a timestamp; all others pass timestampUrl and hashAlgorithm on.
        if (algorithm == "SHA1withRSA")
        {
            signature = generator.GetSignatureBLOB();
        }
        else
        {
            signature = generator.GetSignatureBLOB(timestampUrl, hashAlgorithm);
        }

        var length = signature.Length;
        // Adds 64 spare bytes except for "Form Filling Allowed". For example, a 1500-byte BLOB
        // becomes 1564 bytes, which BytesToHex turns into 3128 characters.
        var padding = certificationLevel == "Form Filling Allowed" ? 0 : 64;
        length += padding;

        var paddedSignature = new byte[length];
        Array.Copy(signature, paddedSignature, signature.Length);
        for (int i = signature.Length; i < length; i++)
        {
            paddedSignature[i] = 0;
        }

        return paddedSignature;
    }

    /// <summary>
    /// Feeds the signed byte ranges of a stream into the signature.
    /// </summary>
    internal static void UpdateFromStream(PdfSignatureRecord generator, Stream stream)
    {
        var buffer = new byte[65536];
        // ByteRange is read as [start, length] pairs; the ++i inside the body consumes the length,
        // so each loop pass handles one pair.
        for (int i = 0; i < generator.ByteRange.Length; i++)
        {
            int start = generator.ByteRange[i];
            int length = generator.ByteRange[++i];
            // Seeks to each range start, so the stream must be seekable and the ranges may come in
            // any order.
            stream.Seek(start, SeekOrigin.Begin);
            while (length > 0)
            {
                int read = stream.Read(buffer, 0, Math.Min(length, buffer.Length));
                // Stops this range early at end of stream, instead of looping forever, when a
                // length runs past the data.
                if (read <= 0)
                {
                    break;
                }
                length -= read;
                generator.Update(buffer, 0, read);
            }
        }
    }

    /// <summary>
    /// Converts a byte array to a hexadecimal string.
    /// </summary>
    internal static string BytesToHex(byte[] bytes)
    {
        var hex = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes)
        {
            // Two lowercase hex digits per byte, so {0x0A, 0xFF} becomes "0aff" and the output is
            // always twice the input length.
            hex.AppendFormat("{0:x2}", b);
        }
        return hex.ToString();
    }

    private static System.Text.RegularExpressions.Regex GetOrCreateByteRangeRegex(int maxLength)
    {
        // One compiled regex per maxLength, shared between threads through the concurrent
        // dictionary.
        return ByteRangeRegexCache.GetOrAdd(maxLength, length =>
        {
            // Matches a bracketed array of 1 to length characters that contain no closing bracket,
            // followed by optional whitespace and "/ByteRange". For length 50 the quantifier reads
            // {1,50}?.
            var pattern = $@"(\[[^\]]{{1,{length}}}?\s*\])\s*/\s*ByteRange";
            return new System.Text.RegularExpressions.Regex(pattern, 
                System.Text.RegularExpressions.RegexOptions.Compiled | 
                System.Text.RegularExpressions.RegexOptions.Singleline);
        });
    }

    // Process a single signature and determine its validity
    private static DigitalSignatureModel ProcessSignature(PdfSignatureRecord signature, int index, int totalSignatures, byte[] pdfBytes, MemoryStream pdfStream, bool[]? revisions)
    {
        var signatureWarningList = new List<string>();
        var validity = DssModel.AllGood;

        // Step 1: Check that the signature covers its PDF revision
        validity = CheckSignatureRevisionCoverage(signature, index, totalSignatures, pdfBytes, revisions, signatureWarningList, validity);

        // Step 2: Feed the signed byte ranges into the signature and verify it
        HashSignedRanges(signature, pdfStream);
        var integrityValid = signature.Verify();
        // Decided from SubFilter. A timestamp signature that fails the normal verification gets a
        // second chance in ValidateTimestampToken.
        var isTimestampSignature = IsTimestampSignature(signature);

        // Step 3: Apply integrity, algorithm and certificate checks
        validity = CheckSignatureIntegrity(signature, integrityValid, isTimestampSignature, signatureWarningList, validity);
        validity = CheckWeakAlgorithms(signature, signatureWarningList, validity);
        validity = ApplySignatureModifiers(signature, integrityValid, signatureWarningList, validity);

        return DigitalSignatureModel.Create(signature, validity, signatureWarningList);
    }

    /// <summary>
    /// Checks if this signature's byte range covers a valid PDF revision.
    /// </summary>
    private static DssModel CheckSignatureRevisionCoverage(PdfSignatureRecord signature, int index, int totalSignatures, byte[] pdfBytes, bool[]? revisions, List<string> warnings, DssModel validity)
    {
        if (signature.ByteRange == null || signature.ByteRange.Length < 4)
            return validity;

        // End of the signed data is start plus length of the second range; the long cast keeps the
        // sum from overflowing int. For example, [0, 1000, 3000, 500] covers 3500 bytes.
        var coveredLength = (long)signature.ByteRange[2] + signature.ByteRange[3];

        // The newest signature must reach the end of the file. With the 3500 example and a
        // 3600-byte file, the extra 100 unsigned bytes make it Invalid.
        if (index == totalSignatures - 1)
        {
            if (coveredLength < pdfBytes.Length)
            {
                validity = ApplyMoreSevere(validity, DssModel.Invalid);
                warnings.Add(DigitalSignatureReasons.ByteRangeDoesNotCoverEntirePdf);
            }
        }
        else if (revisions != null && revisions[index])
        {
            validity = ApplyMoreSevere(validity, DssModel.Invalid);
            warnings.Add(DigitalSignatureReasons.SignatureDoesNotCoverValidPdfRevision);
        }

        return validity;
    }

    private static DssModel CheckSignatureIntegrity(PdfSignatureRecord signature, bool integrityValid, bool isTimestampSignature, List<string> warnings, DssModel validity)
    {
        if (integrityValid)
        {
            // A signature whose digest verified passes this step without any warning.
            return validity;
        }

        if (isTimestampSignature)
        {
            // Failed document timestamps are re-checked as RFC 3161 tokens instead of being marked
            // Invalid outright.
            return ValidateTimestampToken(signature, warnings, validity);
        }

        validity = ApplyMoreSevere(validity, DssModel.Invalid);
        warnings.Add(DigitalSignatureReasons.SignatureIntegrityCheckFailed);
        return validity;
    }

    private static DssModel ValidateTimestampToken(PdfSignatureRecord signature, List<string> warnings, DssModel validity)
    {
        var validated = false;
        try
        {
            if (signature.Contents != null)
            {
                // Parses Contents as a CMS ContentInfo and validates the timestamp token against
                // the signing certificate. Only a completed Validate sets validated.
                var asn1Stream = new Asn1InputStream(signature.Contents);
                var contentInfo = ContentInfo.GetInstance(asn1Stream.ReadObject());
                var timestampToken = new TimeStampToken(contentInfo);
                timestampToken.Validate(signature.Certificate);
                validated = true;
            }
        }
        catch (TspValidationException ex)
        {
            IronSoftware.Logger.Log("[Timestamp Validation Failed] " + ex.Message, ConsoleColor.DarkYellow);
            validity = ApplyMoreSevere(validity, DssModel.Invalid);
            warnings.Add(DigitalSignatureReasons.TimestampValidationFailed + ex.Message);
            return validity;
        }
        catch (Exception ex)
        {
            IronSoftware.Logger.Log("[Timestamp Check Failed] " + ex.Message, ConsoleColor.DarkYellow);
        }

        // Also reached when Contents is null. Unsupported is applied only while the result is
        // still below Invalid, so an existing Invalid is left untouched.
        if (!validated && validity < DssModel.Invalid)
        {
            validity = ApplyMoreSevere(validity, DssModel.Unsupported);
            warnings.Add(DigitalSignatureReasons.TimestampChainValidationFailed);
        }

        return validity;
    }

    private static DssModel CheckWeakAlgorithms(PdfSignatureRecord signature, List<string> warnings, DssModel validity)
    {
        // A missing algorithm name becomes an empty string, which never matches, so unknown
        // algorithms are not treated as weak.
        var hashAlgorithm = signature.GetHashAlgorithm()?.ToUpper() ?? "";
        var encryptionAlgorithm = signature.GetEncryptionAlgorithm()?.ToUpper() ?? "";

        // Check for weak algorithms
        if (hashAlgorithm == "MD2" || hashAlgorithm == "MD5" || encryptionAlgorithm.Contains("WAE_URL"))
        {
            validity = ApplyMoreSevere(validity, DssModel.Weak);
            warnings.Add(DigitalSignatureReasons.WeakSignatureUse);
        }

        return validity;
    }

    private static DssModel ApplySignatureModifiers(PdfSignatureRecord signature, bool integrityValid, List<string> warnings, DssModel validity)
    {
        var signingCertificate = signature.Certificate;
        if (signingCertificate == null)
        {
            return validity;
        }

        // Validate certificate
        try
        {
            var certificate = new X509Certificate2(signingCertificate.GetEncoded());
            var selfSigned = certificate.Subject == certificate.Issuer;
            
            // DateTime.MinValue stands for "no signing time recorded"; the chain is then checked
            // as of the current clock.
            var timestampIssueDate = signature.SignatureDateTime == DateTime.MinValue 
                ? DateTime.Now 
                : signature.SignatureDateTime;
            
            using var chain = new X509Chain();
            // Order matters: the policy and extra certificates must be set before Build, or the
            // chain is judged without them.
            ConfigureChain(chain, timestampIssueDate);
            AddChainCertificates(chain, signature, certificate);
            
            chain.Build(certificate);
            // Collapses the per-element status flags into booleans so the three Apply steps can
            // test them.
            var chainStatus = AnalyzeChainStatus(chain.ChainStatus);
            
            validity = ApplyCertificateStatus(chainStatus, warnings, validity);
            validity = ApplyTrustStatus(chainStatus, integrityValid, warnings, validity);
            // Runs after the certificate and trust steps because it reads the validity they
            // produced and skips its rebuild once the result is Invalid.
            validity = ApplyRevocationStatus(chainStatus, chain, certificate, timestampIssueDate, integrityValid, warnings, validity);
            
            if (selfSigned)
            {
                // Adds a second reason for self-signed signers with an untrusted root or partial
                // chain, on top of what ApplyTrustStatus already added.
                if (chainStatus.HasUntrustedRoot || chainStatus.UntrustedChain)
                {
                    warnings.Add(DigitalSignatureReasons.UntrustedSignatureUse);
                }
            }
        }
        catch (Exception ex)
        {
            IronSoftware.Logger.Log($"[Certificate Validation Failed] {ex.Message}", ConsoleColor.DarkYellow);
            validity = ApplyMoreSevere(validity, DssModel.Invalid);
            warnings.Add(DigitalSignatureReasons.SignatureIsNotTrustworthy);
        }

        return validity;
    }
    
    /// <summary>
    /// Configures the certificate chain with policy settings.
    /// </summary>
    private static void ConfigureChain(X509Chain chain, DateTime verificationTime)
    {
        // Online revocation may fetch CRL or OCSP data; the 25-second limit bounds how long one
        // signature can wait on the network.
        chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
        chain.ChainPolicy.UrlRetrievalTimeout = TimeSpan.FromSeconds(25);
        // Validates as of the signing time, so a certificate that expired after signing can still
        // pass the time check.
        chain.ChainPolicy.VerificationTime = verificationTime;
    }
    
    /// <summary>
    /// Adds certificates embedded in the signature to the chain's extra store.
    /// </summary>
    private static void AddChainCertificates(X509Chain chain, PdfSignatureRecord signature, X509Certificate2 mainCertificate)
    {
        // Signature.Certificates is enumerated without a null check, so it must be non-null; a
        // failure there reaches the caller's catch.
        var certs = signature.Certificates;
        foreach (var cert in certs)
        {
            try
            {
                var x509Cert = new X509Certificate2(cert.GetEncoded());
                // The signer itself is left out by thumbprint; Build already receives it directly.
                if (x509Cert.Thumbprint != mainCertificate.Thumbprint)
                {
                    chain.ChainPolicy.ExtraStore.Add(x509Cert);
                }
            }
            catch
            {
            }
        }
    }
    
    /// <summary>
    /// Analyzes chain status and determines what issues exist.
    /// </summary>
    private static ChainStatusAnalysis AnalyzeChainStatus(X509ChainStatus[] chainStatus)
    {
        // Each flag is true if any chain element carries that status; an empty status array means
        // all flags are false. Offline revocation is counted as unknown status.
        return new ChainStatusAnalysis
        {
            HasRevoked = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.Revoked) != 0),
            HasRevocationStatusUnknown = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.RevocationStatusUnknown) != 0 ||
                                (s.Status & X509ChainStatusFlags.OfflineRevocation) != 0),
            HasUntrustedRoot = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.UntrustedRoot) != 0),
            UntrustedChain = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.PartialChain) != 0),
            HasNotTimeValid = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.NotTimeValid) != 0),
            HasNotSignatureValid = chainStatus.Any(s => (s.Status & X509ChainStatusFlags.NotSignatureValid) != 0)
        };
    }
    
    /// <summary>
    /// Applies validity status for revoked certificates and invalid certificate signatures.
    /// </summary>
    private static DssModel ApplyCertificateStatus(ChainStatusAnalysis chainStatus, List<string> warnings, DssModel validity)
    {
        // Both checks always mark the signature Invalid, whatever the integrity result was.
        if (chainStatus.HasRevoked)
        {
            validity = ApplyMoreSevere(validity, DssModel.Invalid);
            warnings.Add(DigitalSignatureReasons.CertificateRevoked);
        }

        if (chainStatus.HasNotSignatureValid)
        {
            validity = ApplyMoreSevere(validity, DssModel.Invalid);
            warnings.Add(DigitalSignatureReasons.NotSignatureValid);
        }

        return validity;
    }
    
    /// <summary>
    /// Applies validity status for untrusted roots, partial chains and expired certificates.
    /// </summary>
    private static DssModel ApplyTrustStatus(ChainStatusAnalysis chainStatus, bool integrityValid, List<string> warnings, DssModel validity)
    {
        // Trust problems are Weak when the digest verified, but Invalid when it did not. This is
        // why ProcessSignature passes integrityValid down.
        if (chainStatus.HasUntrustedRoot)
        {
            if (integrityValid)
            {
                validity = ApplyMoreSevere(validity, DssModel.Weak);
                warnings.Add(DigitalSignatureReasons.UntrustedRoot);
            }
            else
            {
                validity = ApplyMoreSevere(validity, DssModel.Invalid);
                warnings.Add(DigitalSignatureReasons.UntrustedRootInvalidSignature);
            }
        }

        if (chainStatus.UntrustedChain)
        {
            if (integrityValid)
            {
                validity = ApplyMoreSevere(validity, DssModel.Weak);
                warnings.Add(DigitalSignatureReasons.UntrustedChain);
            }
            else
            {
                validity = ApplyMoreSevere(validity, DssModel.Invalid);
                warnings.Add(DigitalSignatureReasons.UntrustedChainInvalidSignature);
            }
        }

        // An expired certificate at verification time only lowers the result to Weak.
        if (chainStatus.HasNotTimeValid)
        {
            validity = ApplyMoreSevere(validity, DssModel.Weak);
            warnings.Add(DigitalSignatureReasons.SignatureExpired);
        }

        return validity;
    }
    
    /// <summary>
    /// Applies validity status when revocation could not be checked, by rebuilding the chain without revocation checks.
    /// </summary>
    private static DssModel ApplyRevocationStatus(ChainStatusAnalysis chainStatus, X509Chain chain, X509Certificate2 certificate, DateTime verificationTime, bool integrityValid, List<string> warnings, DssModel validity)
    {
        // Does nothing unless revocation status was unknown; a revoked result was already handled
        // by ApplyCertificateStatus.
        if (!chainStatus.HasRevocationStatusUnknown || chainStatus.HasRevoked)
        {
            return validity;
        }

        // Once the result is already Invalid, only a reason is added, and only if no existing
        // reason mentions revocation in either capitalisation; no offline rebuild happens.
        if (validity >= DssModel.Invalid)
        {
            if (!warnings.Any(w => w.Contains("revocation") || w.Contains("Revocation")))
            {
                warnings.Add(DigitalSignatureReasons.RevocationStatusUnknown);
            }
            return validity;
        }

        // Rebuilds the chain with no revocation check, the same verification time and the same
        // extra certificates, to see whether the chain is sound apart from revocation.
        using (var offlineChain = new X509Chain())
        {
            offlineChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            offlineChain.ChainPolicy.VerificationTime = verificationTime;
            foreach (var extraCertificate in chain.ChainPolicy.ExtraStore)
            {
                offlineChain.ChainPolicy.ExtraStore.Add(extraCertificate);
            }

            offlineChain.Build(certificate);
            // A clean offline chain means revocation was the only gap; the result becomes Weak and
            // returns with its own reason.
            if (offlineChain.ChainStatus.Length == 0)
            {
                validity = ApplyMoreSevere(validity, DssModel.Weak);
                warnings.Add(DigitalSignatureReasons.RevocationUnavailableChainValid);
                return validity;
            }

            foreach (var status in offlineChain.ChainStatus)
            {
                // Each condition applies only if the online analysis did not already report it, so
                // no reason is added twice.
                if ((status.Status & X509ChainStatusFlags.UntrustedRoot) != 0 && !chainStatus.HasUntrustedRoot)
                {
                    validity = ApplyMoreSevere(validity, integrityValid ? DssModel.Weak : DssModel.Invalid);
                    warnings.Add(integrityValid ? DigitalSignatureReasons.UntrustedRoot : DigitalSignatureReasons.UntrustedRootInvalidSignature);
                }

                if ((status.Status & X509ChainStatusFlags.PartialChain) != 0 && !chainStatus.UntrustedChain)
                {
                    validity = ApplyMoreSevere(validity, integrityValid ? DssModel.Weak : DssModel.Invalid);
                    warnings.Add(integrityValid ? DigitalSignatureReasons.UntrustedChain : DigitalSignatureReasons.UntrustedChainInvalidSignature);
                }

                if ((status.Status & X509ChainStatusFlags.NotTimeValid) != 0 && !chainStatus.HasNotTimeValid)
                {
                    validity = ApplyMoreSevere(validity, DssModel.Weak);
                    warnings.Add(DigitalSignatureReasons.SignatureExpired);
                }

                if ((status.Status & X509ChainStatusFlags.NotSignatureValid) != 0 && !chainStatus.HasNotSignatureValid)
                {
                    validity = ApplyMoreSevere(validity, DssModel.Invalid);
                    warnings.Add(DigitalSignatureReasons.NotSignatureValid);
                }
            }

            // Adds the general unknown-revocation reason after any offline-found problems, unless
            // the chain-valid reason is already present.
            if (!warnings.Contains(DigitalSignatureReasons.RevocationUnavailableChainValid))
            {
                warnings.Add(DigitalSignatureReasons.RevocationStatusUnknown);
            }
        }

        return validity;
    }
    
    /// <summary>
    /// Analysis result for certificate chain status.
    /// </summary>
    private sealed class ChainStatusAnalysis
    {
        public bool HasRevoked { get; set; }
        /// <summary>
        /// Also true when revocation data was only available offline.
        /// </summary>
        public bool HasRevocationStatusUnknown { get; set; }
        public bool HasUntrustedRoot { get; set; }
        /// <summary>
        /// Set from PartialChain, meaning no path to a root could be built.
        /// </summary>
        public bool UntrustedChain { get; set; }
        public bool HasNotTimeValid { get; set; }
        public bool HasNotSignatureValid { get; set; }
    }

    // Check for each signature whether its PDF revision was altered by a later update
    private static bool[] CalculatePdfRevisions(List<PdfSignatureRecord> signatures, byte[] pdfBytes, IronSoftware.Abstractions.Pdf.IDocumentId documentId)
    {
        // One flag per signature, where true means the signature's revision is not trusted. The
        // last slot is never set, since the last signature is checked against the full file length
        // instead.
        var modified = new bool[signatures.Count];
        try
        {
            var revisions = GetRevisionLengths(documentId);
            var mapping = MapSignaturesToRevisions(signatures, revisions);
            // Captures the object number from "N G obj" headers; it is built once and reused for
            // every signature.
            var objectRegex = new Regex(@"(\d+)\s+\d+\s+obj", RegexOptions.Compiled);
            // Cache of the revision text as ASCII, shared through the ref parameter across
            // signatures so the file prefix is not decoded again for shorter revisions.
            string? revisionText = null;

            for (int i = 0; i < signatures.Count - 1; i++)
            {
                var revisionIndex = mapping[i];
                // A signature whose covered length matches no Pdfium revision cannot be tied to a
                // revision and is flagged.
                if (revisionIndex == -1)
                {
                    modified[i] = true;
                }
                else
                {
                    // Revision length is cast to int here; VerifySignatureCoversRevision returns
                    // true when an object from the signed revision was redefined later in a way
                    // that is not allowed.
                    modified[i] = VerifySignatureCoversRevision(pdfBytes, (int)revisions[revisionIndex], objectRegex, ref revisionText);
                }
            }
        }
        catch (Exception ex)
        {
            // On any failure, every signature except the last is flagged rather than passed.
            IronSoftware.Logger.Log("[Revision Check Failed] " + ex.Message, ConsoleColor.DarkYellow);
            for (int i = 0; i < signatures.Count - 1; i++)
            {
                modified[i] = true;
            }
        }

        return modified;
    }

    private static long[] GetRevisionLengths(IronSoftware.Abstractions.Pdf.IDocumentId documentId)
    {
        // Pdfium reports the revision count and each revision's byte length; the revision data
        // itself is not kept.
        var revisionCount = PdfiumInterop.GetRevisionCount(documentId.NativeId);
        var revisions = new long[revisionCount];
        
        for (int i = 0; i < revisionCount; i++)
        {
            var length = PdfiumInterop.GetRevision(documentId.NativeId, i, out var nativeMemoryPtr);
            revisions[i] = length;
            
            // Free the memory immediately, we only need the length
            PdfiumInterop.FreeBytes(nativeMemoryPtr, 1);
        }
        
        return revisions;
    }

    private static int[] MapSignaturesToRevisions(List<PdfSignatureRecord> signatures, long[] revisions)
    {
        var mapping = new int[signatures.Count];
        
        for (int i = 0; i < signatures.Count; i++)
        {
            // -1 stays when the ByteRange is missing or short, or when no revision is close
            // enough.
            mapping[i] = -1; // Not covered
            
            var byteRange = signatures[i].ByteRange;
            if (byteRange != null && byteRange.Length >= 4)
            {
                // Calculate the end of the signed data from ByteRange
                // ByteRange: [start1, length1, start2, length2]
                var coveredLength = (long)byteRange[2] + byteRange[3];
                
                // Find the closest revision (allowing small tolerance for padding)
                for (int revIdx = 0; revIdx < revisions.Length; revIdx++)
                {
                    // Takes the first revision within 100 bytes of the covered length. For
                    // example, covered length 3500 with revisions [2000, 3520, 5000] maps to index
                    // 1.
                    if (Math.Abs(revisions[revIdx] - coveredLength) <= 100) // 100 byte tolerance for padding/alignment
                    {
                        mapping[i] = revIdx;
                        break;
                    }
                }
            }
        }
        
        return mapping;
    }

    // Returns true when objects of the signed revision were redefined by a later update in a way that is not allowed
    private static bool VerifySignatureCoversRevision(byte[] pdfBytes, int coveredLength, Regex regex, ref string? updatedString)
    {
        var remaining = pdfBytes.Length - coveredLength;
        if (remaining <= 0)
        {
            // Nothing follows the signed bytes, so no later update can have changed them.
            return false;
        }

        var originalObjects = CollectObjectNumbers(pdfBytes, 0, coveredLength, regex);
        var updatedObjects = CollectObjectNumbers(pdfBytes, coveredLength, remaining, regex);
        // Only object numbers that occur both before and after the signed end count as
        // redefinitions; if there are none, the revision is accepted.
        var redefinedObjects = originalObjects.Intersect(updatedObjects).ToList();
        if (redefinedObjects.Count == 0)
        {
            return false;
        }

        // The cached text is reused when it is at least as long as needed;
        // FindLastObjectDefinition limits its search to the first coveredLength characters anyway.
        if (updatedString == null || updatedString.Length < coveredLength)
        {
            updatedString = System.Text.Encoding.ASCII.GetString(pdfBytes, 0, coveredLength);
        }

        var revisionText = updatedString;
        // A single disallowed redefinition is enough to flag the revision.
        return redefinedObjects.Any(objectNumber => !IsAllowedObjectUpdate(revisionText, objectNumber, coveredLength));
    }

    private static HashSet<int> CollectObjectNumbers(byte[] pdfBytes, int start, int count, Regex regex)
    {
        var objectNumbers = new HashSet<int>();
        var remaining = count;
        var offset = start;

        while (remaining > 0)
        {
            // Decodes at most 4096 bytes at a time to keep the strings small.
            var chunkLength = Math.Min(4096, remaining);
            var chunk = System.Text.Encoding.ASCII.GetString(pdfBytes, offset, chunkLength);
            foreach (Match match in regex.Matches(chunk))
            {
                if (int.TryParse(match.Groups[1].Value, out var objectNumber))
                {
                    objectNumbers.Add(objectNumber);
                }
            }

            // Overlap chunks so that matches across chunk borders are not lost
            var step = chunkLength > 64 ? chunkLength - 64 : chunkLength;
            offset += step;
            remaining -= step;
        }

        return objectNumbers;
    }

    private static bool ContainsKnownSignatureFilter(string text)
    {
        // Looks for a '/' followed by any known filter name. The test is a prefix match, so a
        // longer name that starts with a known one also counts.
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '/')
            {
                var remainder = text.AsSpan(i + 1);
                foreach (var filter in KnownSignatureFilters)
                {
                    if (remainder.StartsWith(filter.AsSpan()))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private static Match FindLastObjectDefinition(string text, int objectNumber, int length)
    {
        // The lookbehind stops "12" from matching inside "112 0 obj", and the lazy group captures
        // the body up to the first endobj after the header.
        var regex = new Regex($@"(?<!\d){objectNumber}\s+\d+\s+obj\b(.*?)\bendobj", RegexOptions.Singleline);
        var last = Match.Empty;
        // Searches only the first length characters, so only definitions inside the signed
        // revision are considered; the loop keeps the last one found.
        for (var match = regex.Match(text, 0, length); match.Success; match = match.NextMatch())
        {
            last = match;
        }
        return last;
    }

    private static bool IsAllowedObjectUpdate(string text, int objectNumber, int length)
    {
        // Looks at how the object was last defined inside the signed revision, not at its later
        // redefinition.
        var match = FindLastObjectDefinition(text, objectNumber, length);
        if (!match.Success)
        {
            return false;
        }

        var objectContent = match.Groups[1].Value;
        // Only objects that carry a /ByteRange can be redefined later; any other object counts as
        // a disallowed change.
        if (!objectContent.Contains("/ByteRange"))
        {
            return false;
        }

        if (ContainsKnownSignatureFilter(objectContent))
        {
            return true;
        }

        // Otherwise the body must contain both the anchor and the issuer of the same authority
        // pair.
        if (KnownSigningAuthorities.Any(authority => objectContent.Contains(authority.Anchor) && objectContent.Contains(authority.Issuer)))
        {
            return true;
        }

        return false;
    }

    internal static DssModel ApplyMoreSevere(DssModel current, DssModel warning)
    {
        // Returns the larger enum value, so severity never decreases. For example, current Weak
        // with warning Invalid yields Invalid, and Invalid with warning Weak stays Invalid.
        return current >= warning ? current : warning;
    }

    /// <summary>
    /// Checks if the signature is a document timestamp signature
    /// </summary>
    private static bool IsTimestampSignature(PdfSignatureRecord signature)
    {
        // A null or empty SubFilter never counts as a timestamp; otherwise either spelling of the
        // RFC 3161 marker is accepted.
        if (!string.IsNullOrEmpty(signature.SubFilter))
        {
            if (!signature.SubFilter.Contains("ETSI.RFC3161"))
            {
                return signature.SubFilter.Contains("RFC 3161");
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Feeds the signed byte ranges of the PDF into the signature.
    /// </summary>
    private static void HashSignedRanges(PdfSignatureRecord signature, MemoryStream pdfStream)
    {
        var byteRange = signature.ByteRange;
        // Without two full pairs nothing is fed in, and Verify then runs on an empty digest input.
        if (byteRange == null || byteRange.Length < 4)
        {
            return;
        }

        var buffer = new byte[65536];
        for (int i = 0; i < byteRange.Length; i += 2)
        {
            var start = byteRange[i];
            var length = byteRange[i + 1];
            // Each pair sets Position explicitly, so the shared stream's state from the previous
            // signature does not matter.
            pdfStream.Position = start;
            var remaining = length;
            while (remaining > 0)
            {
                var toRead = Math.Min(buffer.Length, remaining);
                var read = pdfStream.Read(buffer, 0, toRead);
                // Stops at end of data when a range claims more bytes than the PDF holds, and
                // moves on to the next pair.
                if (read <= 0)
                {
                    break;
                }
                signature.Update(buffer, 0, read);
                remaining -= read;
            }
        }
    }
}
