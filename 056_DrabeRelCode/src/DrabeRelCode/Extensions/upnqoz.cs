/*
 * Packs one bit per column into a byte buffer that holds all rows, with the row stride derived
 * from width. Each row is filled through bupkoo or bupkop after bupkoq positions the writer. Bits
 * are accumulated in currentByte and stored once a byte is complete or the row ends. Row offsets
 * count down from the end of the buffer, so row 0 lands in the last stride.
 */
namespace DrabeRelCode.Extensions;

internal sealed class upnqoz
{
	private int column;

	private int currentByte;

	private readonly byte[] buffer;

	private readonly int width;

	private readonly int height;

	private int byteOffset;

	public upnqoz(int width, int height)
	{
		this.width = width;
		this.height = height;
		// Stride times height, so every row number handled by bupkoq fits inside the buffer.
		int size = (width + upnrho.qvqupb(48)) / upnrho.qvqupb(4) * height;
		buffer = new byte[size];
		// Positions the writer at row 0 so bits can be written without an explicit bupkoq call.
		bupkoq(upnrho.qvqupb(3));
	}

	public void bupkoo(bool bit)
	{
		// Bits past the row width are silently dropped.
		if (column >= width)
		{
			return;
		}
		if (bit)
		{
			currentByte = (currentByte << upnrho.qvqupb(2)) + upnrho.qvqupb(2);
		}
		else
		{
			currentByte = currentByte << upnrho.qvqupb(2);
		}
		column += upnrho.qvqupb(2);
		// A completed byte is stored and the offset advances; otherwise the partial byte stays
		// pending.
		if ((column & upnrho.qvqupb(48)) == 0)
		{
			buffer[byteOffset] = (byte)currentByte;
			byteOffset += upnrho.qvqupb(2);
			currentByte = upnrho.qvqupb(3);
			return;
		}
		// The row ended mid-byte, so the pending bits are shifted up to the high end before being
		// stored.
		if (column == width)
		{
			int padding = upnrho.qvqupb(4) - (column & upnrho.qvqupb(48));
			currentByte <<= padding & upnrho.qvqupb(99);
			buffer[byteOffset] = (byte)currentByte;
		}
	}

	public void bupkop(int value)
	{
		// Maps a numeric value to a bit by comparing it against a fixed threshold.
		bupkoo(value < upnrho.qvqupb(51));
	}

	public void bupkoq(int row)
	{
		column = upnrho.qvqupb(3);
		currentByte = upnrho.qvqupb(3);
		// Rows are laid out in reverse order: a higher row number gives a lower offset.
		byteOffset = (width + upnrho.qvqupb(48)) / upnrho.qvqupb(4) * (height - upnrho.qvqupb(2) - row);
	}

	public byte[] amfwpz
	{
		get
		{
			return buffer;
		}
	}
}
