/*
 * ygchxi wraps the six readonly wcrisf fields in a new wcriti.
 */
#nullable enable
namespace DrabeRelCode.Extensions
{
	internal sealed class SixIntegerStructure : wcriqq
	{
		public override wcriqv ygchxi()
		{
			// The order is C, D, A, B, E, F rather than alphabetical, and reordering this array
			// changes the output sequence.
			return new wcriti(new wcriqq[]
			{
				this.integerC,
				this.integerD,
				this.integerA,
				this.integerB,
				this.integerE,
				this.integerF
			});
		}

		internal readonly wcrisf integerA;

		internal readonly wcrisf integerB;

		internal readonly wcrisf integerC;

		internal readonly wcrisf integerD;

		internal readonly wcrisf integerE;

		internal readonly wcrisf integerF;
	}
}
