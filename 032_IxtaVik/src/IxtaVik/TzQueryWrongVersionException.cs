/*
 * Exception for an unknown query version; the version is passed into localized message 520122.
 */
namespace IxtaVik;

using Obbenix.Fa.Legacy.Types.Shared.Services;

public class TzQueryWrongVersionException : Exception
{
	private int version;

	public TzQueryWrongVersionException(int version)
	{
		this.version = version;
	}

	public override string Message =>
		TzLocalization.CreateText(520122, "Unknown query version: '{0}'",
			this.version);
}
