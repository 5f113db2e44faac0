/*
 * Carries a restart message, with a flag a handler can set to cancel.
 */
namespace IxtaVik;

public class RestartNeededEventArgs
{
	public bool Cancelled { get; set; }
	public string Message
	{
		get; init;
	}
}
