using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace IxtaVik
{
	/// <summary>
	/// A place certificates are chosen from (the user's store, or the server's through its
	/// queries), as TzFormCertificate lists, imports and sets them.
	/// </summary>
	public interface ICertificateManager
	{
		bool CanImportCertificate { get; }
		/// <summary>When true, the choice may be left empty (no certificate).</summary>
		bool AllowEmptyCertificate { get; }
		X509CertificateEnum X509CertificateType { get; }
		X509Certificate2? GetCertificate(string? certThumbprint);
		List<X509Certificate2Data> GetCertificates(bool onlyCompatible);
		bool ImportCertificate(out string? certThumbprint);
		bool SetCertificate(bool set, ref string? certThumbprint);
		bool SetCertificate(X509Certificate2? certificate);
	}

	/// <summary>
	/// A certificate as the lists show it, with whether its private key is at hand; its type is
	/// read from the enhanced key usage (server or client authentication). ChooseCertificate is
	/// the list entry without a certificate that opens the choice.
	/// </summary>
	public class X509Certificate2Data
	{
		private const string ServerAuthentication = "1.3.6.1.5.5.7.3.1";
		private const string ClientAuthentication = "1.3.6.1.5.5.7.3.2";

		public static readonly X509Certificate2Data ChooseCertificate = new X509Certificate2Data(null, false);

		public X509Certificate2Data(X509Certificate2? certificate, bool hasPrivateKey)
		{
			Certificate = certificate;
			HasPrivateKey = hasPrivateKey;
		}

		public X509Certificate2? Certificate { get; }

		public bool HasPrivateKey { get; }

		public string? Thumbprint => Certificate?.Thumbprint;

		public X509CertificateEnum Type
		{
			get
			{
				if (Certificate != null)
				{
					foreach (var extension in Certificate.Extensions)
					{
						if (extension is X509EnhancedKeyUsageExtension usage)
						{
							foreach (var oid in usage.EnhancedKeyUsages)
							{
								if (oid.Value == ServerAuthentication)
									return X509CertificateEnum.Server;
								if (oid.Value == ClientAuthentication)
									return X509CertificateEnum.Client;
							}
						}
					}
				}
				return X509CertificateEnum.Other;
			}
		}

		public override string ToString()
		{
			return Certificate == null ? "<Choose certificate...>" : Certificate.GetNameInfo(X509NameType.SimpleName, false);
		}
	}
}
