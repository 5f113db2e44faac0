/*
 * Holds two required wcrisi values and an optional third. ygchxi gathers first and second into a
 * wcriqr, appends the third only when it is set, and wraps the result in a wcriti.
 */
using System;
#nullable enable
namespace DrabeRelCode.Extensions
{
	internal sealed class OptionalTripleStructure : wcriqq
	{
		/// <summary>
		/// Chains to the three-argument constructor with a null third, so ygchxi yields only first
		/// and second.
		/// </summary>
		public OptionalTripleStructure(wcrisi first, wcrisi second) : this(first, second, null)
		{
		}

		public OptionalTripleStructure(wcrisi first, wcrisi second, wcrisi? third)
		{
			// Only first and second are checked; a null third is allowed and is simply left out by
			// ygchxi.
			if (first == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("\ufdaf\ufdb9\ufdbd\ufdb4\ufdb5\ufdb3\ufdba\ufdb6\ufdd0\ufdb5\ufdb6\ufdbc\ufdc6\ufdb3\ufdba\ufdbf\ufdb0\ufdba\ufdb3", 60481), wcrmye.sqfrgc(2221)));
			}
			if (second == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("\uf681\uf68b\uf68f\uf686\uf687\uf685\uf68c\uf688\uf6a2\uf687\uf688\uf68e\uf698\uf685\uf68c\uf691\uf682\uf68c\uf685", 63106), wcrmye.sqfrgc(2222)));
			}
			this.first = first;
			this.second = second;
			this.third = third;
		}

		public override wcriqv ygchxi()
		{
			wcriqr wcriqr = new wcriqr(new wcriqq[]
			{
				this.first,
				this.second
			});
			// Appending after construction keeps the third value last, after first and second.
			if (this.third != null)
			{
				wcriqr.pmmcro(new wcriqq[]
				{
					this.third
				});
			}
			return new wcriti(wcriqr);
		}

		private wcrisi first;

		private wcrisi second;

		private wcrisi? third;
	}
}
