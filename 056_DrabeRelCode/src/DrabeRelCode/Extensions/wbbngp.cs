/*
 * Extracts a MAC's result into a buffer sized by the output length the MAC reports.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngp : wbbmko
	{
		private readonly wbbmlf mac;

		public wbbngp(wbbmlf mac)
		{
			this.mac = mac;
		}

		public byte[] ousody()
		{
			byte[] array = new byte[mac.yefwor()];
			mac.yyefnr(array, 0);
			return array;
		}

		/// <summary>
		/// Copies the result into output at offset and returns its length, so output needs that
		/// much room.
		/// </summary>
		public int ousody(byte[] output, int offset)
		{
			byte[] array = ousody();
			array.CopyTo(output, offset);
			return array.Length;
		}
	}
}
