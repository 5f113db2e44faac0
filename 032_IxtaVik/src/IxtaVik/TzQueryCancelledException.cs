/*
 * Cancellation exception whose message comes from TzLocalization under id 510165.
 */
namespace IxtaVik;

using Obbenix.Fa.Legacy.Types.Shared.Services;

public class TzQueryCancelledException : Exception
{
	public override string Message =>
		TzLocalization.CreateText(510165, "Cancelled by user");
}
