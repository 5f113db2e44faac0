/*
 * Holds one byte constant, DefaultFlag, equal to 1, inside an abstract class.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class FlagConstants
	{
		public const byte DefaultFlag = 1;
	}
}
