/*
 * Stream wrapper that holds at most one pushed-back byte in lrrpwmvq, where -1 means empty; both
 * reads hand out that byte first and clear it.
 */
using System.Runtime.CompilerServices;

internal sealed partial class PushbackStream : aww
{
	public override int ReadByte()
	{
		if (lrrpwmvq != -1)
		{
			int num = lrrpwmvq;
			lrrpwmvq = -1;
			return num;
		}
		return base.ReadByte();
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		// A zero count skips this, so the byte stays; otherwise only that one byte is returned,
		// even when more were asked for.
		if (lrrpwmvq != -1 && count > 0)
		{
			buffer[offset] = (byte)lrrpwmvq;
			lrrpwmvq = -1;
			return 1;
		}
		return base.Read(buffer, offset, count);
	}
}
