/*
 * Returns a byte row by index, looked up through indexMap shifted by offset when a map is set,
 * otherwise directly.
 */
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
	internal sealed class kysymy
	{
		private byte[][] rows;

		private int[] indexMap;

		private int offset;

		public byte[] this[int i]
		{
			get
			{
				if (this.indexMap == null)
				{
					return this.rows[i];
				}
				return this.rows[this.indexMap[i + this.offset]];
			}
		}
	}
}
