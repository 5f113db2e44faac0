/*
 * Keeps one pushed-back byte in ruqjrl, with -1 meaning empty, and hands it out before reading
 * further from the base stream.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class PushbackStream : shycwz
	{
		public override int ReadByte()
		{
			if (ruqjrl != -1)
			{
				int result = ruqjrl;
				ruqjrl = -1;
				return result;
			}
			return base.ReadByte();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			if (ruqjrl != -1)
			{
				// The pending byte is returned on its own, so such a Read yields 1; a zero count
				// returns 0 and keeps the byte.
				if (count > 0)
				{
					buffer[offset] = (byte)ruqjrl;
					ruqjrl = -1;
					return 1;
				}
				return 0;
			}
			return base.Read(buffer, offset, count);
		}
	}
}
