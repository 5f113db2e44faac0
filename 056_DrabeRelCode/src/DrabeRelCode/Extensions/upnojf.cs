/*
 * Wraps an upnoaw key behind upnnpc: pfjpry stores it, and pfjprz hands the other key, buffer and
 * offset to its sgbtou.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnojf : upnnpc
	{
		private upnoaw ownKey;

		public void pfjpry(upnnon parameters)
		{
			ownKey = (upnoaw)(object)parameters;
		}

		public int wuftdn
		{
			get
			{
				return upnoaw.bqixkq;
			}
		}

		public void pfjprz(upnnon otherKey, byte[] buffer, int offset)
		{
			// otherKey must be an upnoax; an object of another type makes this cast throw.
			ownKey.sgbtou((upnoax)(object)otherKey, buffer, offset);
		}
	}
}
