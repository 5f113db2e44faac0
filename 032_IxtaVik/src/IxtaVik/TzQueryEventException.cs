/*
 * Event-cancellation exception whose message comes from TzLocalization under id 520120.
 */
namespace IxtaVik;

using Obbenix.Fa.Legacy.Types.Shared.Services;

public class TzQueryEventException : Exception
{
	public override string Message =>
		TzLocalization.CreateText(520120, "Cancelled by event");
}
