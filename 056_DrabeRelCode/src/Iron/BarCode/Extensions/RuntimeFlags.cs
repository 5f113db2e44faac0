/*
 * Keeps a static IsEnabled flag set only by the private Enable, and maps five listed codes to
 * negatives and all others to -1.
 */
namespace Iron.BarCode.Extensions;

internal class RuntimeFlags
{
	public static bool IsEnabled { get; internal set; }

	private static void Enable()
	{
		IsEnabled = true;
	}

	internal static int MapCode(int code)
	{
		switch (code)
		{
			case 18:
				return -3;
			case 21:
				return -24;
			case 22:
				return -18;
			case 27:
				return -13;
			case 28:
				return -16;
			default:
				return -1;
		}
	}
}
