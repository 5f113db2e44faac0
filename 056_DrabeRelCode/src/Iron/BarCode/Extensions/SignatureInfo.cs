namespace Iron.BarCode.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

    /// <summary>
    /// Information about a digital signature.
    /// </summary>
    internal class SignatureInfo
    {
        private readonly string reason;

        private readonly string location;

        private readonly string signerName;

        private readonly DateTime signingTime;

        private readonly string contactInfo;

        private readonly string signatureName;

        /// <summary>
        /// Not readonly because FromSignerInformation sets it through the private setter in an
        /// object initializer.
        /// </summary>
        private string fingerprint;

        private cntihh timestampResult;

        /// <summary>
        /// Parsed X509 certificate details for the signer (best effort), or <c>null</c> if not available.
        /// </summary>
        private readonly CertificateInfo signerCertificate;

        /// <summary>
        /// Instantiates information for digital signature that was not signed.
        /// </summary>
        internal static SignatureInfo Unsigned
        {
            get
            {
                // A fresh instance and a fresh list are built on every access, so a caller that
                // changes DigestMethods on one result does not affect later ones.
                return new SignatureInfo(null, null, null, null, null, DateTime.MinValue)
                {
                    TimestampResult = cntihh.instError,
                    DigestMethods = new List<string>() { cntiij.hvdwhf(8348) }
                };
            }
        }

        /// <summary>
        /// The digest methods that were used in the operation, if any.
        /// </summary>
        private List<string> digestMethods = new List<string>();

        /// <summary>
        /// All parsed certificates of the signature.
        /// </summary>
        private readonly IReadOnlyList<CertificateInfo> certificates = Array.Empty<CertificateInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureInfo"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="signerName">The signer name.</param>
        /// <param name="signatureName">The signature name.</param>
        /// <param name="contactInfo">The contact information.</param>
        /// <param name="reason">The reason.</param>
        /// <param name="signingTime">The signing time.</param>
        internal SignatureInfo(string location, string signerName, string signatureName, string contactInfo, string reason, DateTime signingTime)
        {
            this.signerName = signerName;
            this.signatureName = signatureName;
            this.reason = reason;
            this.contactInfo = contactInfo;
            this.signingTime = signingTime;
            this.location = location;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureInfo"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="signerName">The signer name.</param>
        /// <param name="signatureName">The signature name.</param>
        /// <param name="contactInfo">The contact information.</param>
        /// <param name="reason">The reason.</param>
        /// <param name="signingTime">The signing time.</param>
        /// <param name="signerCertificate">An object with information about signer's certificate.</param>
        /// <param name="certificates">All parsed certificates of the signature.</param>
        internal SignatureInfo(string location, string signerName, string signatureName, string contactInfo, string reason, DateTime signingTime, CertificateInfo signerCertificate, IReadOnlyList<CertificateInfo> certificates)
                : this(location, signerName, signatureName, contactInfo, reason, signingTime)
        {
            this.signerCertificate = signerCertificate;
            // A null list becomes empty, so Certificates is never null with either constructor.
            this.certificates = certificates ?? Array.Empty<CertificateInfo>();
        }

        #region Methods

        /// <summary>
        /// Creates a new <see cref="SignatureInfo"/> instance from the specified signer information and related parameters.
        /// </summary>
        /// <param name="signerInformation">The signer information containing signature metadata and X.509 certificates.</param>
        /// <param name="timestampResult">The result of the timestamp check.</param>
        /// <param name="digestMethods">The digest methods used to produce the signature.</param>
        /// <returns>An object containing the parsed metadata for the signature.</returns>
        internal static SignatureInfo FromSignerInformation(cntigo signerInformation, cntihh timestampResult, List<string> digestMethods)
        {
            // Get every X509 certificate (best effort)
            IReadOnlyList<CertificateInfo> parsedCertificates = Array.Empty<CertificateInfo>();
            // Any failure while parsing the list is logged and leaves the empty list, so a
            // signature is still described even when its certificates are not.
            try
            {
                var rawCertificates = signerInformation.uvhydi;
                if (rawCertificates != null && rawCertificates.Length > 0)
                {
                    // Certificates that parse to null are dropped, so the index of an entry here
                    // can differ from its index in the raw array.
                    parsedCertificates = rawCertificates.Select(CertificateInfo.FromCertificate).Where(certificate => certificate != null).ToList().AsReadOnly();
                }
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(9029), ex, ConsoleColor.DarkRed);
            }

            // First X509 is the end-entity certificate
            CertificateInfo endEntity = null;
            // The other certificate member is used only when the list yielded nothing; when the
            // list has entries it is never read.
            if (parsedCertificates.Count > 0)
            {
                endEntity = parsedCertificates[0];
            }
            else
            {
                try
                {
                    endEntity = CertificateInfo.FromCertificate(signerInformation.uvhydk);
                }
                catch (Exception ex)
                {
                    IronSoftware.Logger.Log(cntiij.hvdwhf(9017), ex, ConsoleColor.DarkRed);
                }
            }

            // The arguments are positional strings in the order location, signer name, signature
            // name, contact info, reason, so swapping two still compiles. Reason is always empty
            // for signatures built here.
            return new SignatureInfo(signerInformation.uvhydm, signerInformation.tnibma(), signerInformation.uvhydh, signerInformation.uvhydf, string.Empty, signerInformation.uvhydj, endEntity, parsedCertificates)
            {
                Fingerprint = signerInformation.tnibmg(),
                TimestampResult = timestampResult,
                DigestMethods = digestMethods
            };
        }

        /// <summary>
        /// Gets a string that represents the current <see cref="SignatureInfo"/>, including a summary of the
        /// signer certificate when available.
        /// </summary>
        /// <returns>A string representing the signature.</returns>
        public override string ToString()
        {
            // Null fields render as empty text in the formatted summary.
            var text = string.Format(
                cntiij.hvdwhf(9215),
                cntiij.hvdwhf(9112), this.TimestampResult,
                cntiij.hvdwhf(8807), this.IsTimestampValid,
                cntiij.hvdwhf(8813), this.Location,
                cntiij.hvdwhf(8769), this.SignerName,
                cntiij.hvdwhf(8794), this.SignatureName,
                cntiij.hvdwhf(8750), this.ContactInfo,
                cntiij.hvdwhf(8708), this.SigningTime,
                cntiij.hvdwhf(8726), this.Fingerprint);

            // The certificate summary is added only when a signer certificate was parsed.
            if (this.SignerCertificate != null)
            {
                text = string.Concat(text, cntiij.hvdwhf(8937), this.SignerCertificate.Subject, cntiij.hvdwhf(8957), this.SignerCertificate.SerialNumber);
            }

            return text;
        }
        #endregion

        /// <summary>
        /// The reason this signature was applied.
        /// </summary>
        public string Reason
        {
            get
            {
                return this.reason;
            }
        }

        /// <summary>
        /// Location that this signature claims to be applied in.
        /// </summary>
        public string Location
        {
            get
            {
                return this.location;
            }
        }

        /// <summary>
        /// The name of the signer.
        /// </summary>
        public string SignerName
        {
            get
            {
                return this.signerName;
            }
        }

        /// <summary>
        /// The date the signature claims to be applied.
        /// </summary>
        public DateTime SigningTime
        {
            get
            {
                return this.signingTime;
            }
        }

        /// <summary>
        /// The contact information of the signer.
        /// </summary>
        public string ContactInfo
        {
            get
            {
                return this.contactInfo;
            }
        }

        /// <summary>
        /// The name of the signature.
        /// </summary>
        public string SignatureName
        {
            get
            {
                return this.signatureName;
            }
        }

        /// <summary>
        /// The fingerprint of the signature.
        /// </summary>
        public string Fingerprint
        {
            get
            {
                return this.fingerprint;
            }

            private set
            {
                this.fingerprint = value;
            }
        }

        /// <summary>
        /// The result of the timestamp check.
        /// </summary>
        public cntihh TimestampResult
        {
            get
            {
                return this.timestampResult;
            }

            internal set
            {
                this.timestampResult = value;
            }
        }

        /// <summary>
        /// The digest methods that were used to produce the signature.
        /// </summary>
        public List<string> DigestMethods
        {
            get
            {
                return this.digestMethods;
            }
            // The list reference is stored as given, not copied, and may be null if the caller
            // passes null.
            internal set
            {
                this.digestMethods = value;
            }
        }

        /// <summary>
        /// Whether the timestamp result counts as valid.
        /// </summary>
        public bool IsTimestampValid
        {
            get
            {
                if ((int)this.TimestampResult != 0)
                {
                    return (int)this.TimestampResult == cntiik.hvdwhi(0);
                }

                return cntiik.hvdwhi(0) != 0;
            }
        }

        /// <summary>
        /// The parsed certificate of the signer.
        /// </summary>
        public CertificateInfo SignerCertificate
        {
            get
            {
                return this.signerCertificate;
            }
        }

        /// <summary>
        /// All certificates of this signature, parsed on a best-effort basis.
        /// </summary>
        public IReadOnlyList<CertificateInfo> Certificates
        {
            get
            {
                return this.certificates;
            }
        }
    }
}
