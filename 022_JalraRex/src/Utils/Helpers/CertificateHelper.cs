using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging;

namespace JalraRex.Utils.Helpers
{
    /// <summary>
    /// The server's own TLS certificate, used when no certificate thumbprint is configured
    /// (TcpNetClient's TLS init, the REST host): a self-signed certificate for this machine's name
    /// in the current user's personal store, made anew when it is missing or has expired.
    /// </summary>
    public static class CertificateHelper
    {
        static string SubjectName => "CN=" + Environment.MachineName;

        /// <summary>
        /// The newest valid certificate for this machine that holds its private key; when there is
        /// none and createIfNotExists is set, a new one is created and stored. Null otherwise or
        /// when the store can't be used.
        /// </summary>
        public static X509Certificate2 GetOrCreateCertificate(bool createIfNotExists, ILogger logger = null)
        {
            try
            {
                using var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                DateTime now = DateTime.Now;
                X509Certificate2 certificate = store.Certificates
                    .Find(X509FindType.FindBySubjectDistinguishedName, SubjectName, false)
                    .Where(c => c.HasPrivateKey && c.NotBefore <= now && c.NotAfter > now)
                    .OrderByDescending(c => c.NotAfter)
                    .FirstOrDefault();
                if (certificate != null || !createIfNotExists)
                    return certificate;

                using RSA rsa = RSA.Create(2048);
                var request = new CertificateRequest(SubjectName, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                names.AddDnsName(Environment.MachineName);
                names.AddDnsName("localhost");
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, false));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                using X509Certificate2 created = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
                // Re-read from PFX so that the private key is kept with the stored certificate.
                certificate = X509CertificateLoader.LoadPkcs12(created.Export(X509ContentType.Pfx), null,
                    X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
                store.Add(certificate);
                logger?.LogInformation("Server certificate {Thumbprint} created for {Subject}", certificate.Thumbprint, SubjectName);
                return certificate;
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "Server certificate could not be read or created");
                return null;
            }
        }
    }
}
