/*
 * Four short codes, 1 to 4, and wlfycp, which accepts a value only within that range.
 */
namespace DrabeRelCode.Extensions;

internal abstract class kysyxp
{
	public const short pentqy = 1;

	public const short pentqz = 2;

	public const short pentra = 3;

	public const short pentrb = 4;

	public static bool wlfycp(short value)
	{
		if (value >= 1)
		{
			return value <= 4;
		}
		return false;
	}
}
