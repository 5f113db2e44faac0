/*
 * Holds a byte array and returns it passed through wbblwq.bvnxvn.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngt : wbbnij
	{
		private readonly byte[] data;

		internal wbbngt(byte[] data)
		{
			this.data = data;
		}

		public byte[] vffkvd()
		{
			return wbblwq.bvnxvn(this.data);
		}
	}
}
