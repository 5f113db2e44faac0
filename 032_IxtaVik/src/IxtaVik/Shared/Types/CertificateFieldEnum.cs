/*
 * Names three certificate fields, numbered 0 to 2 in declaration order.
 */
namespace IxtaVik.Shared.Types
{
	public enum CertificateFieldEnum
	{
		Subject,
		SubjectAltName,
		OID
	}
}
