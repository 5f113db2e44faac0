/*
 * Each call to nylvyv returns a fresh wcrikh, so callers never share one instance.
 */
using DrabeRelCode.Audit;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcriki : wcrigd<wcrikg>, wcrigc
	{
		public wcrige nylvyv()
		{
			return new wcrikh();
		}
	}
}
