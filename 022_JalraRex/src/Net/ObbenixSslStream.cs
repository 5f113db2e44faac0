using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace IxtaVik;

/// <summary>
/// The server's TLS stream: it asks the client for its certificate, hands it to the given check
/// and keeps its thumbprint. CheckCertificate finds the server certificate by its thumbprint in
/// the machine's or the user's personal store.
/// </summary>
public class ObbenixSslStream : SslStream
{
    public delegate bool CertificateValidation(X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors);

    private X509Certificate2 remoteCertificate;

    public ObbenixSslStream(Stream innerStream, bool leaveInnerStreamOpen, CertificateValidation validation)
        : base(innerStream, leaveInnerStreamOpen, (sender, certificate, chain, errors) =>
        {
            var certificate2 = certificate == null ? null : certificate as X509Certificate2 ?? new X509Certificate2(certificate);
            ((ObbenixSslStream)sender).remoteCertificate = certificate2;
            return validation(certificate2, chain, errors);
        })
    {
    }

    /// <summary>The thumbprint of the client's certificate, or null when it gave none.</summary>
    public string CertThumbprint => remoteCertificate?.Thumbprint;

    public static TzCommandError CheckCertificate(string thumbprint, out X509Certificate2 certificate)
    {
        certificate = null;
        if (string.IsNullOrWhiteSpace(thumbprint))
            return TzCommandError.INVALID_CERT_THUMBPRINT;

        foreach (var location in new[] { StoreLocation.LocalMachine, StoreLocation.CurrentUser })
        {
            try
            {
                using var store = new X509Store(StoreName.My, location);
                store.Open(OpenFlags.ReadOnly);
                var found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint.Replace(" ", string.Empty), false);
                if (found.Count > 0)
                {
                    certificate = found[0];
                    return certificate.HasPrivateKey ? TzCommandError.NONE : TzCommandError.CertificateReadError;
                }
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
            }
        }
        return TzCommandError.c_no_cert;
    }
}
