/*
 * Eight int constants, Position0 to Position7, whose values equal their suffix from 0 to 7, held
 * in an abstract type that is not instantiated.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class PositionCodes
	{
		public const int Position0 = 0;

		public const int Position1 = 1;

		public const int Position2 = 2;

		public const int Position3 = 3;

		public const int Position4 = 4;

		public const int Position5 = 5;

		public const int Position6 = 6;

		public const int Position7 = 7;

		protected PositionCodes()
		{
		}
	}
}
