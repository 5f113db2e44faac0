/*
 * ygchxi wraps the plain int version in a new wcrisf and places it first, followed by integerA,
 * integerB and integerC, in a new wcriti.
 */
#nullable enable
namespace DrabeRelCode.Extensions
{
	internal sealed class VersionedIntegerStructure : wcriqq
	{
		public override wcriqv ygchxi()
		{
			return new wcriti(new wcriqq[]
			{
				new wcrisf(this.version),
				this.integerA,
				this.integerB,
				this.integerC
			});
		}

		private readonly int version;

		private readonly wcrisf integerA;

		private readonly wcrisf integerB;

		private readonly wcrisf integerC;
	}
}
