namespace IxtaVik
{
	/// <summary>
	/// Other comes first, so it is value 0 and the default.
	/// </summary>
	public enum X509CertificateEnum
	{
		Other,
		ClientSSL,
		ServerSSL,
		// The names the certificate managers and lists use for the same kinds.
		Client = ClientSSL,
		ClientSSLCertificate = ClientSSL,
		Client_id_kp_clientAuth = ClientSSL,
		Server = ServerSSL,
		Server_id_kp_serverAuth = ServerSSL
	}
}
