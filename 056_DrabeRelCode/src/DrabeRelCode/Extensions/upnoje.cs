/*
 * Wraps an upnoat key behind upnnpc: pfjpry stores it, and pfjprz hands the other key, buffer and
 * offset to its tsebdl.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnoje : upnnpc
	{
		private upnoat ownKey;

		public void pfjpry(upnnon parameters)
		{
			ownKey = (upnoat)(object)parameters;
		}

		public int wuftdn
		{
			get
			{
				return upnoat.bqixkq;
			}
		}

		/// <summary>
		/// Call pfjpry first, because ownKey is unset until then.
		/// </summary>
		public void pfjprz(upnnon otherKey, byte[] buffer, int offset)
		{
			ownKey.tsebdl((upnoau)(object)otherKey, buffer, offset);
		}
	}
}
