namespace Iron.BarCode.Extensions
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Security.Cryptography;

    /// <summary>
    /// Best-effort details parsed from an X.509 certificate.
    /// </summary>
    internal class CertificateInfo
    {
        #region Fields

        /// <summary>
        /// The encoded certificate.
        /// </summary>
        private readonly byte[] rawData;

        /// <summary>
        /// The subject distinguished name.
        /// </summary>
        private readonly Org.BouncyCastle.Asn1.X509.X509Name subjectName;

        /// <summary>
        /// The issuer distinguished name.
        /// </summary>
        private readonly Org.BouncyCastle.Asn1.X509.X509Name issuerName;

        /// <summary>
        /// The certificate subject.
        /// </summary>
        private readonly string subject;

        /// <summary>
        /// The certificate issuer.
        /// </summary>
        private readonly string issuer;

        /// <summary>
        /// The certificate serial number.
        /// </summary>
        private readonly string serialNumber;

        /// <summary>
        /// The certificate valid from date.
        /// </summary>
        private readonly DateTime notBefore;

        /// <summary>
        /// The certificate valid to date.
        /// </summary>
        private readonly DateTime notAfter;

        /// <summary>
        /// The SHA-256 thumbprint of the encoded certificate.
        /// </summary>
        private readonly string thumbprint;

        /// <summary>
        /// The subject's common name.
        /// </summary>
        private readonly string commonName;

        /// <summary>
        /// The subject's organization.
        /// </summary>
        private readonly string organization;

        /// <summary>
        /// The subject's country.
        /// </summary>
        private readonly string country;

        /// <summary>
        /// The subject's e-mail address.
        /// </summary>
        private readonly string email;

        /// <summary>
        /// The subject's serial number attribute.
        /// </summary>
        private readonly string subjectSerialNumber;

        /// <summary>
        /// The OID for the e-mail address attribute.
        /// </summary>
        private static readonly Org.BouncyCastle.Asn1.DerObjectIdentifier emailAddressOid = new Org.BouncyCastle.Asn1.DerObjectIdentifier(cntiij.hvdwhf(8312));

        /// <summary>
        /// The OID for the Subject Alternative Name extension.
        /// </summary>
        private static readonly Org.BouncyCastle.Asn1.DerObjectIdentifier subjectAltNameOid = new Org.BouncyCastle.Asn1.DerObjectIdentifier(cntiij.hvdwhf(8277));

        /// <summary>
        /// Maps common attribute names to their corresponding ASN.1 OIDs.
        /// </summary>
        private static readonly Dictionary<string, Org.BouncyCastle.Asn1.DerObjectIdentifier> attributeOids = new Dictionary<string, Org.BouncyCastle.Asn1.DerObjectIdentifier>(StringComparer.OrdinalIgnoreCase)
        {
            {cntiij.hvdwhf(8229), Org.BouncyCastle.Asn1.X509.X509Name.CN},
            {cntiij.hvdwhf(8236), Org.BouncyCastle.Asn1.X509.X509Name.O},
            {cntiij.hvdwhf(8244), Org.BouncyCastle.Asn1.X509.X509Name.OU},
            {cntiij.hvdwhf(8255), Org.BouncyCastle.Asn1.X509.X509Name.C},
            {cntiij.hvdwhf(8199), Org.BouncyCastle.Asn1.X509.X509Name.L},
            {cntiij.hvdwhf(8207), Org.BouncyCastle.Asn1.X509.X509Name.ST},
            {cntiij.hvdwhf(8214), CertificateInfo.emailAddressOid},
            {cntiij.hvdwhf(8222), Org.BouncyCastle.Asn1.X509.X509Name.SerialNumber},
            {cntiij.hvdwhf(8435), Org.BouncyCastle.Asn1.X509.X509Name.Surname},
            {cntiij.hvdwhf(8442), Org.BouncyCastle.Asn1.X509.X509Name.T},
            {cntiij.hvdwhf(8386), Org.BouncyCastle.Asn1.X509.X509Name.GivenName},
            {cntiij.hvdwhf(8402), Org.BouncyCastle.Asn1.X509.X509Name.Surname},
            {cntiij.hvdwhf(8352), Org.BouncyCastle.Asn1.X509.X509Name.UID},
            {cntiij.hvdwhf(8362), new Org.BouncyCastle.Asn1.DerObjectIdentifier(cntiij.hvdwhf(8329))},
        };

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateInfo"/> class.
        /// </summary>
        /// <param name="subject">The certificate subject.</param>
        /// <param name="issuer">The certificate issuer.</param>
        /// <param name="serialNumber">The certificate serial number.</param>
        /// <param name="notBefore">The certificate valid from date.</param>
        /// <param name="notAfter">The certificate valid to date.</param>
        /// <param name="rawData">The encoded certificate.</param>
        /// <param name="thumbprint">The thumbprint.</param>
        /// <param name="commonName">The subject's common name.</param>
        /// <param name="organization">The subject's organization.</param>
        /// <param name="country">The subject's country.</param>
        /// <param name="email">The subject's e-mail address.</param>
        /// <param name="subjectSerialNumber">The subject's serial number attribute.</param>
        /// <param name="subjectName">The subject distinguished name.</param>
        /// <param name="issuerName">The issuer distinguished name.</param>
        internal CertificateInfo(string subject, string issuer, string serialNumber, DateTime notBefore, DateTime notAfter, byte[] rawData, string thumbprint, string commonName, string organization, string country, string email, string subjectSerialNumber, Org.BouncyCastle.Asn1.X509.X509Name subjectName, Org.BouncyCastle.Asn1.X509.X509Name issuerName)
        {
            this.serialNumber = serialNumber;
            this.notBefore = notBefore;
            this.notAfter = notAfter;
            this.rawData = rawData;
            this.thumbprint = thumbprint;
            this.commonName = commonName;
            this.organization = organization;
            this.country = country;
            this.email = email;
            this.subjectSerialNumber = subjectSerialNumber;
            this.subjectName = subjectName;
            this.issuerName = issuerName;
            this.subject = subject;
            this.issuer = issuer;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes <paramref name="action"/> and returns its result, or <paramref name="fallback"/> if an exception is thrown.
        /// The exception is logged with the provided <paramref name="description"/> message.
        /// </summary>
        /// <typeparam name="T">The return type of the action.</typeparam>
        /// <param name="action">The action to execute.</param>
        /// <param name="description">Log message describing the action.</param>
        /// <param name="fallback">Default value returned on failure.</param>
        /// <returns>The result of <paramref name="action"/>, or <paramref name="fallback"/> if an exception is thrown.</returns>
        private static T TryGet<T>(Func<T> action, string description, T fallback = default(T))
        {
            // Any exception from the action is logged and swallowed, so a field that cannot be
            // read never aborts the whole parse; callers see only the fallback value.
            try
            {
                return action();
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(description, ex, ConsoleColor.DarkRed);
                return fallback;
            }
        }

        /// <summary>
        /// Converts an X509 certificate into a <see cref="CertificateInfo"/> instance.
        /// Returns <c>null</c> if no certificate is given.
        /// </summary>
        /// <param name="certificate">The BouncyCastle X509 certificate.</param>
        /// <returns>A new instance of <see cref="CertificateInfo"/> or <c>null</c>.</returns>
        internal static CertificateInfo FromCertificate(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            // A null certificate yields null rather than an empty object; SignatureInfo filters
            // these nulls out of its certificate list.
            if (certificate == null)
            {
                return null;
            }

            // Each field is read in its own TryGet, so one malformed attribute leaves just that
            // field null or default and the rest are still filled in.
            var subjectText = TryGet(() => certificate.SubjectDN?.ToString(), cntiij.hvdwhf(11703));
            var issuerText = TryGet(() => certificate.IssuerDN?.ToString(), cntiij.hvdwhf(11377));
            // The serial is shown in base 16, upper case, with no leading zeros: a serial of 4096
            // becomes "1000" and 255 becomes "FF".
            var serialText = TryGet(() => certificate.SerialNumber?.ToString(16)?.ToUpperInvariant(), cntiij.hvdwhf(11304));
            // default(DateTime) is the "not read" marker; IsExpired and IsValidAt check for it, so
            // the fallback must stay default(DateTime).
            var validFrom = TryGet(() => certificate.NotBefore, cntiij.hvdwhf(11493), default(DateTime));
            var validTo = TryGet(() => certificate.NotAfter, cntiij.hvdwhf(11482), default(DateTime));
            byte[] encoded;
            // The encoding is read before the thumbprint because the thumbprint lambda uses this
            // variable; if encoding fails it stays null and the thumbprint is skipped as null.
            encoded = TryGet(() => certificate.GetEncoded(), cntiij.hvdwhf(11408));
            var hash = TryGet(() => encoded != null ? ComputeThumbprint(encoded) : null, cntiij.hvdwhf(12106));
            // GetFirstValue returns null both for a missing attribute and for one whose value is
            // blank or whitespace.
            var subjectCommonName = TryGet(() => GetFirstValue(certificate.SubjectDN, Org.BouncyCastle.Asn1.X509.X509Name.CN), cntiij.hvdwhf(12040));
            var subjectOrganization = TryGet(() => GetFirstValue(certificate.SubjectDN, Org.BouncyCastle.Asn1.X509.X509Name.O), cntiij.hvdwhf(12285));
            var subjectCountry = TryGet(() => GetFirstValue(certificate.SubjectDN, Org.BouncyCastle.Asn1.X509.X509Name.C), cntiij.hvdwhf(12216));
            var subjectSerial = TryGet(() => GetFirstValue(certificate.SubjectDN, Org.BouncyCastle.Asn1.X509.X509Name.SerialNumber), cntiij.hvdwhf(11888));
            // The e-mail comes from the subject attribute first and from the Subject Alternative
            // Name extension second; errors from either are logged and give null.
            var subjectEmail = TryGet(() => GetEmail(certificate), cntiij.hvdwhf(11828));
            // The distinguished names are kept as objects so GetSubjectValue and GetIssuerValue
            // can look up any attribute later, not just the few copied into fields.
            var subjectDistinguishedName = TryGet(() => certificate.SubjectDN, cntiij.hvdwhf(12010));
            var issuerDistinguishedName = TryGet(() => certificate.IssuerDN, cntiij.hvdwhf(11938));

            return new CertificateInfo(
                subjectText,
                issuerText,
                serialText,
                validFrom,
                validTo,
                encoded,
                hash,
                subjectCommonName,
                subjectOrganization,
                subjectCountry,
                subjectEmail,
                subjectSerial,
                subjectDistinguishedName,
                issuerDistinguishedName
            );
        }

        /// <summary>
        /// Extracts the e-mail address from the subject, falling back to the Subject Alternative Name extension.
        /// </summary>
        /// <param name="certificate">The BouncyCastle certificate to inspect.</param>
        /// <returns>The e-mail address if available; otherwise <c>null</c>.</returns>
        private static string GetEmail(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            var subjectEmail = GetFirstValue(certificate.SubjectDN, emailAddressOid);

            // A blank subject e-mail counts as absent, so the extension is still searched.
            if (!string.IsNullOrWhiteSpace(subjectEmail))
            {
                return subjectEmail;
            }

            return GetSubjectAltNameEmail(certificate);
        }

        /// <summary>
        /// Retrieves the first e-mail address (rfc822Name) from the certificate's Subject Alternative Name extension,
        /// or <c>null</c> if unavailable.
        /// </summary>
        /// <param name="certificate">The bouncy castle certificate to inspect.</param>
        /// <returns>The first e-mail address, or <c>null</c> if not present.</returns>
        private static string GetSubjectAltNameEmail(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            // The extension arrives wrapped in an OCTET STRING whose contents are the DER
            // GeneralNames sequence, which is why it is decoded in two steps below.
            var extensionValue = certificate.GetExtensionValue(subjectAltNameOid);

            // A certificate without the extension has no fallback e-mail.
            if (extensionValue == null)
            {
                return null;
            }

            // Malformed extension bytes throw here; the exception reaches the TryGet in
            // FromCertificate, which leaves Email null.
            var octets = Org.BouncyCastle.Asn1.Asn1OctetString.GetInstance(extensionValue);
            var names = Org.BouncyCastle.Asn1.Asn1Sequence.GetInstance(Org.BouncyCastle.Asn1.Asn1Object.FromByteArray(octets.GetOctets()));

            foreach (Org.BouncyCastle.Asn1.Asn1Encodable entry in names)
            {
                var generalName = Org.BouncyCastle.Asn1.X509.GeneralName.GetInstance(entry);

                // Only rfc822Name entries (tag 1) are considered; DNS names, URIs and other name
                // types are skipped.
                if (generalName.TagNo == Org.BouncyCastle.Asn1.X509.GeneralName.Rfc822Name)
                {
                    var value = generalName.Name?.ToString();
                    // A blank entry does not end the search; the first non-blank rfc822Name wins.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        return value;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Computes the hexadecimal SHA-256 thumbprint of the given byte array with uppercase letters and no dashes.
        /// </summary>
        /// <param name="data">The bytes to hash.</param>
        /// <returns>The hexadecimal string representation of the SHA-256 hash.</returns>
        private static string ComputeThumbprint(byte[] data)
        {
            using (var s256 = SHA256.Create())
            {
                // SHA-256 always gives 32 bytes, so the thumbprint length is fixed whatever the
                // certificate size.
                var hashBytes = s256.ComputeHash(data);
                // BitConverter.ToString gives upper-case hex pairs joined by hyphens, e.g. bytes
                // {0xAB, 0x01} give "AB-01".
                return BitConverter.ToString(hashBytes).Replace(cntiij.hvdwhf(11932), "");
            }
        }

        /// <summary>
        /// Extracts the value of the specified X.500 name attribute identifier from the provided name.
        /// </summary>
        /// <param name="name">The distinguished name to query.</param>
        /// <param name="oid">The object identifier representing the attribute to extract.</param>
        /// <returns>The attribute value contained in the distinguished name, or <c>null</c> if not found.</returns>
        private static string GetFirstValue(Org.BouncyCastle.Asn1.X509.X509Name name, Org.BouncyCastle.Asn1.DerObjectIdentifier oid)
        {
            // A null name is expected when the certificate's DN could not be read, and it gives
            // null instead of an exception.
            if (name == null)
            {
                return null;
            }

            // Values come back in DN order. Only the first is used, so a subject with several
            // values for one attribute reports just the first.
            IList values = name.GetValueList(oid);

            if (values != null && values.Count > 0)
            {
                var value = values[0]?.ToString();

                // Blank values are treated as absent, so callers only ever get null or non-blank
                // text.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves a string representation of an OID or known attribute name into its corresponding
        /// X.500 object identifier.
        /// </summary>
        /// <param name="keyTypeOrOid">A known attribute name (e.g. <c>CN</c>, <c>O</c>) or a numeric OID string.</param>
        /// <returns>
        /// The resolved <see cref="Org.BouncyCastle.Asn1.DerObjectIdentifier"/> instance, or <c>null</c> if the input is not recognized.
        /// </returns>
        private static Org.BouncyCastle.Asn1.DerObjectIdentifier ResolveOid(string keyTypeOrOid)
        {
            // Null or blank input returns null without logging.
            if (string.IsNullOrWhiteSpace(keyTypeOrOid))
            {
                return null;
            }

            // The lookup ignores case (OrdinalIgnoreCase) and surrounding whitespace, so the known
            // names can be given in any case with spaces around them.
            if (attributeOids.TryGetValue(keyTypeOrOid.Trim(), out var knownOid))
            {
                return knownOid;
            }

            // Only input containing that marker is tried as a numeric OID; any other unknown name
            // returns null without logging.
            if (keyTypeOrOid.Contains(cntiij.hvdwhf(8547)))
            {
                try
                {
                    // The OID constructor throws on a malformed identifier; that case is logged
                    // and gives null, so callers never see the exception.
                    return new Org.BouncyCastle.Asn1.DerObjectIdentifier(keyTypeOrOid.Trim());
                }
                catch (Exception ex)
                {
                    IronSoftware.Logger.Log(cntiij.hvdwhf(8550) + keyTypeOrOid + cntiij.hvdwhf(8521), ex, ConsoleColor.DarkRed);
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the first attribute value for the specified attribute name or OID within the Subject distinguished name,
        /// or <c>null</c> if the attribute is not present.
        /// </summary>
        /// <param name="keyTypeOrOid">A known attribute name (e.g. <c>CN</c>, <c>O</c>) or an OID string.</param>
        /// <returns>The first attribute value corresponding to <paramref name="keyTypeOrOid"/>, or <c>null</c> if not found.</returns>
        public string GetSubjectValue(string keyTypeOrOid)
        {
            try
            {
                // Unknown names give null here, not an exception, and so does a subject name that
                // could not be read when the certificate was parsed.
                var oid = ResolveOid(keyTypeOrOid);
                if (oid == null) return null;
                return GetFirstValue(this.subjectName, oid);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(8527) + keyTypeOrOid + cntiij.hvdwhf(8509), ex, ConsoleColor.DarkRed);
                return null;
            }
        }

        /// <summary>
        /// Gets the issuer's first attribute value matching the specified attribute name or OID,
        /// or <c>null</c> if not present.
        /// </summary>
        /// <param name="keyTypeOrOid">A known attribute name or an OID string.</param>
        /// <returns>
        /// The issuer attribute value corresponding to <paramref name="keyTypeOrOid"/>; otherwise <c>null</c>.
        /// </returns>
        public string GetIssuerValue(string keyTypeOrOid)
        {
            try
            {
                // Same rules as GetSubjectValue, applied to the issuer name.
                var oid = ResolveOid(keyTypeOrOid);
                if (oid == null) return null;
                return GetFirstValue(this.issuerName, oid);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(8466) + keyTypeOrOid + cntiij.hvdwhf(8642), ex, ConsoleColor.DarkRed);
                return null;
            }
        }

        /// <summary>
        /// Gets the certificate subject.
        /// </summary>
        public string Subject
        {
            get
            {
                return this.subject;
            }
        }

        /// <summary>
        /// Gets the certificate issuer.
        /// </summary>
        public string Issuer
        {
            get
            {
                return this.issuer;
            }
        }

        /// <summary>
        /// Gets the certificate serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
        }

        /// <summary>
        /// Gets the certificate valid from date.
        /// </summary>
        public DateTime NotBefore
        {
            get
            {
                return this.notBefore;
            }
        }

        /// <summary>
        /// Gets the certificate valid to date.
        /// </summary>
        public DateTime NotAfter
        {
            get
            {
                return this.notAfter;
            }
        }

        /// <summary>
        /// Gets a copy of the encoded certificate.
        /// </summary>
        public byte[] RawData
        {
            get
            {
                // A copy is returned so callers cannot change the stored encoding; the result is
                // null when encoding failed during parsing.
                return (byte[])this.rawData?.Clone();
            }
        }

        /// <summary>
        /// Gets the SHA-256 thumbprint.
        /// </summary>
        public string Thumbprint
        {
            get
            {
                return this.thumbprint;
            }
        }

        /// <summary>
        /// Gets the subject's common name.
        /// </summary>
        public string CommonName
        {
            get
            {
                return this.commonName;
            }
        }

        /// <summary>
        /// Gets the subject's organization.
        /// </summary>
        public string Organization
        {
            get
            {
                return this.organization;
            }
        }

        /// <summary>
        /// Gets the subject's country.
        /// </summary>
        public string Country
        {
            get
            {
                return this.country;
            }
        }

        /// <summary>
        /// Gets the subject's e-mail address.
        /// </summary>
        public string Email
        {
            get
            {
                return this.email;
            }
        }

        /// <summary>
        /// Gets the subject's serial number attribute.
        /// </summary>
        public string SubjectSerialNumber
        {
            get
            {
                return this.subjectSerialNumber;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this certificate is expired.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                // A default end date means it was never read, so the answer comes from the shared
                // constant and not from the clock.
                if (this.NotAfter != default(DateTime))
                {
                    // Both sides are compared in UTC; ToUniversalTime treats an Unspecified value
                    // as local time before converting it.
                    return DateTime.UtcNow > this.NotAfter.ToUniversalTime();
                }

                return cntiik.hvdwhi(1) != 0;
            }
        }

        /// <summary>
        /// Determines whether the certificate's validity period covers the specified date/time.
        /// </summary>
        /// <param name="moment">The date/time to check against; interpreted as UTC using DateTime.ToUniversalTime.</param>
        /// <returns>
        /// <c>true</c> if both certificate start and end dates are set to non-default values and
        /// the provided date/time is greater than or equal to the start and less than or equal to the end.
        /// </returns>
        public bool IsValidAt(DateTime moment)
        {
            // Both bounds must have been read; if either is missing, the result comes from the
            // shared constant.
            if (this.NotBefore != default(DateTime))
            {
                if (this.NotAfter != default(DateTime))
                {
                    // Both ends are inclusive: a moment equal to NotBefore or to NotAfter is
                    // inside the validity period.
                    if (moment.ToUniversalTime() >= this.NotBefore.ToUniversalTime())
                    {
                        return moment.ToUniversalTime() <= this.NotAfter.ToUniversalTime();
                    }
                }
            }

            return cntiik.hvdwhi(1) != 0;
        }

        /// <summary>
        /// Gets a string that represents this <see cref="CertificateInfo"/>.
        /// </summary>
        /// <returns>A string that represents this <see cref="CertificateInfo"/>.</returns>
        public override string ToString()
        {
            // string.Format renders null subject, issuer or serial as empty text, so a partly
            // parsed certificate still formats.
            return string.Format(cntiij.hvdwhf(8610), this.Subject, this.Issuer, this.SerialNumber, this.NotBefore, this.NotAfter);
        }
        #endregion
    }
}
