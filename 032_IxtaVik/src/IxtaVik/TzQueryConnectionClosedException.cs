/*
 * Connection-closed exception whose message comes from TzLocalization under id 520085.
 */
namespace IxtaVik
{
	using Obbenix.Fa.Legacy.Types.Shared.Services;

	public class TzQueryConnectionClosedException : Exception
	{
		public override string Message =>
			TzLocalization.CreateText(520085, "Obbenix Server closed connection");
	}
}
