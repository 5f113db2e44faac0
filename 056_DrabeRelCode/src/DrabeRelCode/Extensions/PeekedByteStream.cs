/*
 * ReadByte returns a stored byte once, if one is held, before reading from the base stream.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class PeekedByteStream : DrabeRelCode.Extensions.StreamWrapper
	{
		public override int ReadByte()
		{
			if (this.peekedByte != -1)
			{
				int value = this.peekedByte;
				// Resetting to -1, meaning no byte held, stops the same byte being returned twice.
				this.peekedByte = -1;
				return value;
			}
			return base.ReadByte();
		}
	}
}
