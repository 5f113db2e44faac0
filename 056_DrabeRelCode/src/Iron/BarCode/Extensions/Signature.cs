using IronSoftware.Drawing;
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Holds the signing certificate and optional signature details. Every constructor sets the
    /// certificate through SetCertificate, which also fills OrganizationUnit.
    /// </summary>
    internal class Signature
    {
        internal string publicKey;
        internal string password;
        /// <summary>
        /// Optional digest algorithm for the signed hash.
        /// </summary>
        public aieuvc DigestAlgorithm;
        /// <summary>
        /// Optional path to the private key.
        /// </summary>
        public string PrivateKeyPath;
        /// <summary>
        /// The optional signing time.
        /// </summary>
        public DateTime? SigningTime;
        /// <summary>
        /// Signature's Page
        /// </summary>
        public SignaturePage Page;
        /// <summary>
        /// Signature's Ou
        /// </summary>        
        public string OrganizationUnit;
        /// <summary>
        /// Signature's Reason
        /// </summary>
        public string Reason;
        /// <summary>
        /// Signature's Name
        /// </summary>
        public string Name;
        /// <summary>
        /// Signature's Location
        /// </summary>
        public string Location;
        private X509Certificate2 certificate;

        /// <summary>
        /// This method initializes and instance of type Signature
        /// </summary>
        /// <param name="value">Base64 cert string</param>
        /// <param name="password">Password of the certificate</param>
        /// <param name="privateKeyPath">Optional path to the private key</param>
        /// <returns>Signature object</returns>
        public static Signature FromBase64(string value, string password = null, string privateKeyPath = null)
        {
            // Six fixed substrings are removed before decoding. Whatever is left must be valid
            // base64, or FromBase64String throws FormatException.
            string tempstring = value.Replace(aieuwh.lnhjeq(62243), "").Replace(aieuwh.lnhjeq(62215), "").Replace(aieuwh.lnhjeq(62323), "").Replace(aieuwh.lnhjeq(62289), "").Replace(aieuwh.lnhjeq(62385), "").Replace(aieuwh.lnhjeq(62399), "");
            byte[] certcipher = Convert.FromBase64String(tempstring);
            return new Signature(certcipher, password, privateKeyPath);
        }

        /// <summary>
        /// OrganizationUnit is read again from the issuer each time. If the issuer has no matching
        /// part, the earlier value stays.
        /// </summary>
        internal void SetCertificate(X509Certificate2 value)
        {
            Certificate = value;
            ReadIssuerOrganizationUnit();
        }

        /// <summary>
        /// -1 means no maximum has been set.
        /// </summary>
        internal int maxByteRange = -1;
        /// <summary>
        ///     Signature's passed X509 certificate instance
        /// </summary>
        /// <param name="x509Certificate2">X509 certificate instance</param>
        public Signature(X509Certificate2 x509Certificate2)
        {
            // This constructor leaves password and PrivateKeyPath null.
            SetCertificate(x509Certificate2);
        }

        /// <summary>
        ///     Signature's passed certificate path and password.
        /// </summary>
        /// <param name="certificate">Full file path of certificate file</param>
        /// <param name="password">Password of certificate file</param>
        /// <param name="privateKeyPath">Optional path to the private key</param>
        public Signature(string certificate, string password, string privateKeyPath = null)
        {
            // Exportable is needed so SignPdf can read the private key out for BouncyCastle.
            SetCertificate(new X509Certificate2(certificate, password, X509KeyStorageFlags.Exportable));
            this.password = password;
            PrivateKeyPath = privateKeyPath;
        }

        /// <summary>
        ///     Signature's passed certificate bytes and password.
        /// </summary>
        /// <param name="certificate">Bytes of certificate</param>
        /// <param name="password">Password of certificate file</param>
        /// <param name="privateKeyPath">Optional path to the private key</param>
        public Signature(byte[] certificate, string password, string privateKeyPath = null)
        {
            try
            {
                SetCertificate(new X509Certificate2(certificate, password, X509KeyStorageFlags.Exportable));
            }
            catch (CryptographicException ex)
            {
                // Only an exception whose message contains this text becomes a KeyException. Any
                // other CryptographicException is rethrown unchanged. This depends on the message
                // text the platform produces.
                if (ex.Message.Contains(aieuwh.lnhjeq(62367)))
                {
                    throw new Org.BouncyCastle.Security.KeyException(aieuwh.lnhjeq(62345));
                }

                throw;
            }
            this.password = password;
            PrivateKeyPath = privateKeyPath;
        }

        /// <summary>
        /// Sets the signature page from an image file
        /// </summary>
        /// <param name="page">Path of the page image</param>
        /// <param name="pageIndex">Index of the page</param>
        /// <param name="signatureRectangle">Area of the signature</param>
        public void SetPage(string page, int pageIndex, Rectangle signatureRectangle)
        {
            Page = new SignaturePage(page, pageIndex, signatureRectangle);
        }

        public void SetPage(Stream page, int pageIndex, Rectangle signatureRectangle)
        {
            // Streams that cannot report or set Position are read from where they are, and those
            // errors are ignored. The original position is restored afterwards when possible.
            var orgPos = 0L;
            try
            {
                orgPos = page.Position;
                page.Position = 0;
            }
            catch (Exception) { }

            Page = new SignaturePage(AnyBitmap.FromStream(page), pageIndex, signatureRectangle);
            try
            {
                page.Position = orgPos;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Public key
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string PublicKey
        {
            get => publicKey;
            set => publicKey = value;
        }

        /// <summary>
        /// Max Byte Range approximated for the signed hash.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int MaxByteRange
        {
            get => maxByteRange;
            set => maxByteRange = value;
        }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Password => password;

        /// <summary>
        /// Gets the X509 certificate instance
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public X509Certificate2 Certificate
        {
            get => certificate;
            private set
            {
                certificate = value;
            }
        }

        private void ReadIssuerOrganizationUnit()
        {
            string issuerName = Certificate.IssuerName.Name;
            // Splits on commas and then on '=', and takes only the first matching part. A value
            // that contains a comma is cut at that comma.
            string[] issuerProps = issuerName.Split(',');
            foreach (string issuerProp in issuerProps)
            {
                string[] keyValues = issuerProp.Split('=');
                if (keyValues[0].Trim().Equals(aieuwh.lnhjeq(61525), StringComparison.CurrentCultureIgnoreCase))
                {
                    OrganizationUnit = keyValues[1].Trim();
                    break;
                }
            }
        }
    }
}
