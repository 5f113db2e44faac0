/*
 * Timeout exception; the message shows the timeout divided by 1000 with integer division, so 2500
 * shows as 2.
 */
namespace IxtaVik;

using Obbenix.Fa.Legacy.Types.Shared.Services;

public class TzQueryTimeoutException : Exception
{
	private int timeout;
	public TzQueryTimeoutException(int timeout)
	{
		this.timeout = timeout;
	}

	public override string Message =>
		TzLocalization.CreateText(520109, "Network operation timeout '{0} sec' expired",
			(this.timeout / 1000));
}
