namespace IxtaVik
{
	/// <summary>
	/// Other comes first, so it is value 0 and the default.
	/// </summary>
	public enum X509CertificateEnum
	{
		Other,
		ClientSSL,
		ServerSSL
	}
}
