/*
 * Wrong-header exception whose message comes from TzLocalization under id 520121.
 */
namespace IxtaVik;

using Obbenix.Fa.Legacy.Types.Shared.Services;

public class TzQueryWrongHeaderException : Exception
{
	public override string Message =>
		TzLocalization.CreateText(520121, "Network error: Wrong header");
}
