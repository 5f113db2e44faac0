/*
 * ygchxi wraps the two readonly parts, firstPart then secondPart, in a new wcriti.
 */
#nullable enable
namespace DrabeRelCode.Extensions
{
	internal sealed class PairStructure : wcriqq
	{
		public override wcriqv ygchxi()
		{
			return new wcriti(new wcriqq[]
			{
				this.firstPart,
				this.secondPart
			});
		}

		private readonly wcriqw firstPart;

		private readonly wcrisi secondPart;
	}
}
