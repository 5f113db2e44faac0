/*
 * Reads bits from a byte array, starting at a given index and bounded by an end position. wvxxro
 * holds the current byte and wvxxrm counts its unread bits. Callers peek with ytrmaw and then
 * consume bits with ytrmay. ytrmay moves to the next byte through ytrmav once the current byte is
 * used up.
 */
namespace DrabeRelCode.Extensions;

internal sealed partial class upnqpa
{
	private uint wvxxrm;

	private readonly uint wvxxrn;

	private byte wvxxro;

	private readonly uint wvxxrp;

	private uint wvxxrq;

	private readonly byte[] wvxxrr;

	internal upnqpa(byte[] data, uint start, uint end)
	{
		wvxxrr = data;
		wvxxrp = start;
		wvxxrq = start;
		wvxxrn = end;
		// The start index must lie inside data, because the first byte is loaded immediately.
		wvxxro = data[(int)wvxxrq];
		wvxxrm = (uint)upnrho.qvqupb(4);
	}

	internal bool ytrmau(uint position)
	{
		if (position >= wvxxrn)
		{
			// Positions at or beyond the end bound read as false without touching the array.
			return upnrho.qvqupb(3) != 0;
		}
		ytrmax(position);
		uint bitsRead;
		return (ytrmaw(out bitsRead) & upnrho.qvqupb(51)) > upnrho.qvqupb(3);
	}

	internal void ytrmav()
	{
		wvxxrq += (uint)upnrho.qvqupb(2);
		wvxxro = wvxxrr[(int)wvxxrq];
		wvxxrm = (uint)upnrho.qvqupb(4);
	}

	internal byte ytrmaw(out uint bitCount)
	{
		if (wvxxrm == upnrho.qvqupb(4))
		{
			bitCount = (uint)upnrho.qvqupb(4);
			return wvxxro;
		}
		bitCount = wvxxrm;
		// Shifts the already-consumed bits out, so the unread bits sit at the top of the returned
		// byte.
		return (byte)(wvxxro << (upnrho.qvqupb(4) - (int)wvxxrm & upnrho.qvqupb(99)));
	}

	internal void ytrmay(uint bitCount)
	{
		// Consuming exactly the remaining bits advances to the next byte; fewer only lowers the
		// unread count.
		if (bitCount != wvxxrm)
		{
			wvxxrm -= bitCount;
		}
		else
		{
			ytrmav();
		}
	}
}
