/*
 * Holds signing settings: an X509Certificate2 loaded from a path, raw bytes or Base64 text with a
 * password, plus an optional timestamp URL and an optional appearance. Every constructor goes
 * through glkufz, which stores the certificate and copies one value from its issuer name into
 * mdboux. dobujx.drowsn later reads the certificate, the digest kind in mdbout and the timestamp
 * URL in mdbouu from here. glkugd is a standalone code mapping.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using IronSoftware.Drawing;
using Org.BouncyCastle.Security;

namespace Iron.BarCode.Extensions
{
    internal class dobuki
    {
        internal string mdbour;
        internal string mdbous;
        public dobukh mdbout;
        public string mdbouu;
        public DateTime? mdbouv;
        public dobukk mdbouw;
        public string mdboux;
        public string mdbouy;
        public string mdbouz;
        public string mdbova;
        private X509Certificate2 certificate;

        /// <summary>
        /// Several marker substrings are removed from the text before Base64 decoding.
        /// Convert.FromBase64String throws FormatException if what remains is not valid Base64.
        /// </summary>
        public static dobuki glkufy(string base64Certificate, string password = null, string timestampUrl = null)
        {
            var cleaned = base64Certificate
                .Replace(dobulm.cqlxam(7692), null)
                .Replace(dobulm.cqlxam(7778), null)
                .Replace(dobulm.cqlxam(7798), null)
                .Replace(dobulm.cqlxam(7762), null)
                .Replace(dobulm.cqlxam(7852), null)
                .Replace(dobulm.cqlxam(7854), null);
            var bytes = Convert.FromBase64String(cleaned);
            return new dobuki(bytes, password, timestampUrl);
        }

        /// <summary>
        /// The certificate is stored before glkugc runs, because glkugc reads it back through
        /// tkmrxm.
        /// </summary>
        internal void glkufz(X509Certificate2 cert)
        {
            this.tkmrxm = cert;
            glkugc();
        }

        /// <summary>
        /// Starts at -1 and is read and written only through tkmrxk.
        /// </summary>
        internal int mdbouq = -1;

        /// <summary>
        /// This constructor keeps no password or timestamp URL, so tkmrxl and mdbouu stay null.
        /// </summary>
        public dobuki(X509Certificate2 cert)
        {
            glkufz(cert);
        }

        public dobuki(string path, string password, string timestampUrl = null)
        {
            glkufz(new X509Certificate2(path, password, (X509KeyStorageFlags)dobuln.cqlxap(3)));
            mdbous = password;
            mdbouu = timestampUrl;
        }

        public dobuki(byte[] certificateBytes, string password, string timestampUrl = null)
        {
            try
            {
                glkufz(new X509Certificate2(certificateBytes, password, (X509KeyStorageFlags)dobuln.cqlxap(3)));
            }
            catch (CryptographicException ex)
            {
                // A CryptographicException whose message contains the matched text becomes a
                // PasswordException. Any other one is rethrown with throw; so its stack trace is
                // kept.
                if (ex.Message.Contains(dobulm.cqlxam(7856)))
                    throw new PasswordException(dobulm.cqlxam(7808));
                throw;
            }
            mdbous = password;
            mdbouu = timestampUrl;
        }

        public void glkuga(string imagePath, int baseline, Rectangle bounds)
        {
            this.mdbouw = new dobukk(imagePath, baseline, bounds);
        }
        public void glkugb(Stream image, int baseline, Rectangle bounds)
        {
            // Reading and setting Position are wrapped in try blocks because non-seekable streams
            // throw. The image is decoded, and then the saved position is restored where seeking
            // works.
            long position = dobuln.cqlxap(1);
            try
            {
                position = image.Position; image.Position = dobuln.cqlxap(1);
            }
            catch (Exception)
            {
            }
            mdbouw = new dobukk(IronSoftware.Drawing.AnyBitmap.FromStream(image), baseline, bounds);
            try
            {
                image.Position = position;
            }
            catch (Exception)
            {
            }
        }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string tkmrxj { get => mdbour; set => mdbour = value; }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int tkmrxk { get => mdbouq; set => mdbouq = value; }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string tkmrxl { get => mdbous; }

        /// <summary>
        /// Certificate used to create and sign the stamp/signature
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public X509Certificate2 tkmrxm
        {
            get => certificate;
            private set => certificate = value;
        }

        /// <summary>
        /// Splits the issuer distinguished name into parts on one separator character and each part
        /// into key and value on another. At the first key matching the given name
        /// case-insensitively, its trimmed value goes into mdboux and the search stops. With no
        /// match, mdboux is left unchanged.
        /// </summary>
        private void glkugc()
        {
            string subject = this.tkmrxm.IssuerName.Name;
            foreach (var item in subject.Split((char)dobuln.cqlxap(551)))
            {
                var parts = item.Split((char)dobuln.cqlxap(1081));
                if (parts[dobuln.cqlxap(1)].Trim().Equals(dobulm.cqlxam(6418), StringComparison.CurrentCultureIgnoreCase))
                {
                    this.mdboux = parts[dobuln.cqlxap(0)].Trim();
                    return;
                }
            }
        }

        /// <summary>
        /// Maps each listed input value to a fixed negative code, for example 85 to -3 and 96 to
        /// -5. Any other value gives -1.
        /// </summary>
        internal static int glkugd(int value)
        {
            switch (value)
            {
                case 75:
                    return -27;
                case 79:
                    return -29;
                case 82:
                    return -28;
                case 83:
                    return -25;
                case 84:
                    return -26;
                case 85:
                    return -3;
                case 86:
                    return -23;
                case 88:
                    return -22;
                case 90:
                    return -32;
                case 91:
                    return -30;
                case 93:
                    return -61;
                case 94:
                    return -64;
                case 96:
                    return -5;
                default:
                    return -1;
            }
        }
    }
}
