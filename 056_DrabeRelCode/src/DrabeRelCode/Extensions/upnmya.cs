/*
 * Turns packed raster bytes into integer pixel values through per-byte lookup tables. oenmvd fills
 * dmmrkq with one int array per slot, sized by how many samples the depth dmmrke allows per byte,
 * and passes each sample it splits out of the slot index to oenmun. The static row routines share
 * one parameter shape. They walk height rows of width pixels, read bytes from data starting at
 * dataOffset, and copy table entries from dmmrkr or dmmrkq into pixels. After each row they move
 * both cursors on by pixelSkip and dataSkip. The tables must exist before any row routine reads
 * them.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class upnmya
	{
		/// <summary>
		/// Builds dmmrkq. The return value comes from a constant expression, not from the loops.
		/// </summary>
		private bool oenmvd()
		{
			// Integer division by dmmrke gives zero when the depth exceeds the numerator, and the
			// fallback then sets another length. A zero dmmrke throws DivideByZeroException here.
			int samplesPerByte = (upnrho.qvqupb(4) / dmmrke);
			if (samplesPerByte == 0)
			{
				samplesPerByte = upnrho.qvqupb(2);
			}
			// The outer array is allocated first and each slot gets its own array in the next
			// loop, so both loops run over the same slot range.
			dmmrkq = new int[upnrho.qvqupb(17)][];
			for (int entry = upnrho.qvqupb(3); entry < upnrho.qvqupb(17); entry += upnrho.qvqupb(2))
			{
				dmmrkq[entry] = new int[samplesPerByte];
			}
			for (int value = upnrho.qvqupb(3); value < upnrho.qvqupb(17); value += upnrho.qvqupb(2))
			{
				int position = upnrho.qvqupb(3);
				short bitDepth = dmmrke;
				// The depth decides how each slot index is split into samples. Each case calls
				// oenmun once per sample with a shifted and usually masked part of value. position
				// is passed by ref, so each call sees what the previous call left there. The case
				// with no calls leaves that slot's array as allocated.
				switch (bitDepth - upnrho.qvqupb(2))
				{
				case 0:
					// Only this first call shifts without masking.
					oenmun(value >> upnrho.qvqupb(48), value, ref position);
					oenmun((value >> upnrho.qvqupb(73)) & upnrho.qvqupb(2), value, ref position);
					oenmun((value >> upnrho.qvqupb(29)) & upnrho.qvqupb(2), value, ref position);
					oenmun((value >> upnrho.qvqupb(10)) & upnrho.qvqupb(2), value, ref position);
					oenmun((value >> upnrho.qvqupb(20)) & upnrho.qvqupb(2), value, ref position);
					oenmun((value >> upnrho.qvqupb(9)) & upnrho.qvqupb(2), value, ref position);
					oenmun((value >> upnrho.qvqupb(2)) & upnrho.qvqupb(2), value, ref position);
					oenmun(value & upnrho.qvqupb(2), value, ref position);
					break;
				case 1:
					oenmun(value >> upnrho.qvqupb(73), value, ref position);
					oenmun((value >> upnrho.qvqupb(10)) & upnrho.qvqupb(20), value, ref position);
					oenmun((value >> upnrho.qvqupb(9)) & upnrho.qvqupb(20), value, ref position);
					oenmun(value & upnrho.qvqupb(20), value, ref position);
					break;
				case 2:
					break;
				case 3:
					oenmun(value >> upnrho.qvqupb(10), value, ref position);
					oenmun(value & upnrho.qvqupb(206), value, ref position);
					break;
				default:
					// For the depths matched here, the whole slot index is handed over as one
					// sample.
					if (bitDepth == upnrho.qvqupb(4) || bitDepth == upnrho.qvqupb(74))
					{
						oenmun(value, value, ref position);
					}
					break;
				}
			}
			return (upnrho.qvqupb(2)) != 0;
		}

		/// <summary>
		/// Splits the three inputs into three parts through dmmrks.wvuben and combines those parts
		/// with oenmug. The result is returned through the out parameter.
		/// </summary>
		private void oenmve(out int result, int first, int second, int third)
		{
			dmmrks.wvuben(first, second, third, out var firstPart, out var secondPart, out var thirdPart);
			result = oenmug(firstPart, secondPart, thirdPart);
		}

		/// <summary>
		/// Writes one pixel per data byte. The byte picks a row of dmmrkr, and the element at a
		/// fixed index becomes the pixel. dataOffset moves by dmmrkf per pixel, so with dmmrkf 3
		/// and width 4 a row reads dataOffset, +3, +6 and +9, and then dataSkip is added. The
		/// column argument is overwritten with width at the start of each row.
		/// </summary>
		private static void oenmvf(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			int[][] table = decoder.dmmrkr;
			int step = decoder.dmmrkf;
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				column = width;
				while (column > upnrho.qvqupb(3))
				{
					column -= upnrho.qvqupb(2);
					pixels[pixelOffset] = table[data[dataOffset]][upnrho.qvqupb(3)];
					pixelOffset += upnrho.qvqupb(2);
					dataOffset += step;
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Unpacks a fixed-size group of pixels from each byte by copying that many entries of the
		/// looked-up row. dataSkip is divided by the same group size, so the gap between rows in
		/// data shrinks by that factor.
		/// </summary>
		private static void oenmvg(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			int[][] table = decoder.dmmrkr;
			dataSkip /= upnrho.qvqupb(9);
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				int[] entry;
				int remaining = width;
				while (remaining >= upnrho.qvqupb(9))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(9); i += upnrho.qvqupb(2))
					{
						pixels[pixelOffset] = entry[i];
						pixelOffset += upnrho.qvqupb(2);
					}
					remaining -= upnrho.qvqupb(9);
				}
				// A partial group at the end of the row still uses one more byte, but only one
				// entry is written, however many pixels remain.
				if (remaining != 0)
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					pixels[pixelOffset] = entry[upnrho.qvqupb(3)];
					pixelOffset += upnrho.qvqupb(2);
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Works like oenmvg with a different group size. A leftover run is copied entry by entry
		/// only when it is within a further bound. Otherwise the byte is used up, nothing is
		/// written, and pixelOffset does not move for that row.
		/// </summary>
		private static void oenmvh(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			int[][] table = decoder.dmmrkr;
			dataSkip /= upnrho.qvqupb(10);
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				int[] entry;
				int remaining = width;
				while (remaining >= upnrho.qvqupb(10))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(10); i += upnrho.qvqupb(2))
					{
						pixels[pixelOffset] = entry[i];
						pixelOffset += upnrho.qvqupb(2);
					}
					remaining -= upnrho.qvqupb(10);
				}
				if (remaining > upnrho.qvqupb(3))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					if (remaining <= upnrho.qvqupb(20))
					{
						for (int j = upnrho.qvqupb(3); j < remaining; j += upnrho.qvqupb(2))
						{
							pixels[pixelOffset] = entry[j];
							pixelOffset += upnrho.qvqupb(2);
						}
					}
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Works like oenmvh but with yet another group size. dataOffset advances with ++, and a
		/// separate index walks the entry in step with i.
		/// </summary>
		private static void oenmvi(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			int[][] table = decoder.dmmrkr;
			dataSkip /= upnrho.qvqupb(4);
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				int[] entry;
				int index = upnrho.qvqupb(3);
				int remaining = width;
				while (remaining >= upnrho.qvqupb(4))
				{
					entry = table[data[dataOffset++]];
					index = upnrho.qvqupb(3);
					for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(4); i += upnrho.qvqupb(2))
					{
						pixels[pixelOffset] = entry[index];
						pixelOffset += upnrho.qvqupb(2);
						index += upnrho.qvqupb(2);
					}
					remaining -= upnrho.qvqupb(4);
				}
				if (remaining > upnrho.qvqupb(3))
				{
					entry = table[data[dataOffset++]];
					index = upnrho.qvqupb(3);
					if (remaining <= upnrho.qvqupb(48))
					{
						for (int j = upnrho.qvqupb(3); j < remaining; j += upnrho.qvqupb(2))
						{
							pixels[pixelOffset] = entry[index];
							pixelOffset += upnrho.qvqupb(2);
							index += upnrho.qvqupb(2);
						}
					}
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Works like oenmvf with the same per-pixel stride dmmrkf, but reads the table built by
		/// oenmvd instead of dmmrkr.
		/// </summary>
		private static void oenmvj(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			short step = decoder.dmmrkf;
			int[][] table = decoder.dmmrkq;
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				column = width;
				while (column > upnrho.qvqupb(3))
				{
					column -= upnrho.qvqupb(2);
					pixels[pixelOffset] = table[data[dataOffset]][upnrho.qvqupb(3)];
					pixelOffset += upnrho.qvqupb(2);
					dataOffset += step;
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Each pixel comes from oenmui, which combines the table value with a masked copy of the
		/// byte that follows. A byte must therefore exist at dataOffset plus that offset for every
		/// pixel, including the last one in the buffer.
		/// </summary>
		private static void oenmvk(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			short step = decoder.dmmrkf;
			int[][] table = decoder.dmmrkq;
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				column = width;
				while (column > upnrho.qvqupb(3))
				{
					column -= upnrho.qvqupb(2);
					pixels[pixelOffset] = oenmui(table[data[dataOffset]][upnrho.qvqupb(3)], data[dataOffset + upnrho.qvqupb(2)] & upnrho.qvqupb(27));
					pixelOffset += upnrho.qvqupb(2);
					dataOffset += step;
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Each row reads the rest of data as shorts through upnmxg.tsotms. A masked and shifted
		/// short selects the dmmrkq row.
		/// </summary>
		private static void oenmvl(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			short step = decoder.dmmrkf;
			int[][] table = decoder.dmmrkq;
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				// samples is rebuilt from the current dataOffset on every row, so index starts
				// again for each row.
				short[] samples = upnmxg.tsotms(data, dataOffset, data.Length - dataOffset);
				int index = upnrho.qvqupb(3);
				column = width;
				while (column > upnrho.qvqupb(3))
				{
					column -= upnrho.qvqupb(2);
					pixels[pixelOffset] = table[(samples[index] & upnrho.qvqupb(247)) >> upnrho.qvqupb(4)][upnrho.qvqupb(3)];
					pixelOffset += upnrho.qvqupb(2);
					// dataOffset and index move by different multiples of dmmrkf, so the byte
					// cursor and the short index stay matched only through this ratio.
					dataOffset += upnrho.qvqupb(9) * step;
					index += step;
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Group-per-byte walk over dmmrkq with the same group size and leftover bound as oenmvi,
		/// but i indexes the entry directly.
		/// </summary>
		private static void oenmvm(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			int[][] table = decoder.dmmrkq;
			dataSkip /= upnrho.qvqupb(4);
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				int[] entry;
				int remaining = width;
				while (remaining >= upnrho.qvqupb(4))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(4); i += upnrho.qvqupb(2))
					{
						pixels[pixelOffset] = entry[i];
						pixelOffset += upnrho.qvqupb(2);
					}
					remaining -= upnrho.qvqupb(4);
				}
				// A leftover beyond the bound uses a byte without writing pixels, as in oenmvh.
				if (remaining > upnrho.qvqupb(3))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					if (remaining <= upnrho.qvqupb(48))
					{
						for (int j = upnrho.qvqupb(3); j < remaining; j += upnrho.qvqupb(2))
						{
							pixels[pixelOffset] = entry[j];
							pixelOffset += upnrho.qvqupb(2);
						}
					}
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Group-per-byte walk over dmmrkq with the same group size and leftover bound as oenmvh.
		/// </summary>
		private static void oenmvn(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			int[][] table = decoder.dmmrkq;
			dataSkip /= upnrho.qvqupb(10);
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				int[] entry;
				int remaining = width;
				while (remaining >= upnrho.qvqupb(10))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(10); i += upnrho.qvqupb(2))
					{
						pixels[pixelOffset] = entry[i];
						pixelOffset += upnrho.qvqupb(2);
					}
					remaining -= upnrho.qvqupb(10);
				}
				if (remaining > upnrho.qvqupb(3))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					if (remaining <= upnrho.qvqupb(20))
					{
						for (int j = upnrho.qvqupb(3); j < remaining; j += upnrho.qvqupb(2))
						{
							pixels[pixelOffset] = entry[j];
							pixelOffset += upnrho.qvqupb(2);
						}
					}
				}
				pixelOffset += pixelSkip;
				dataOffset += dataSkip;
			}
		}

		/// <summary>
		/// Group-per-byte walk over dmmrkq with the same group size as oenmvg. A partial last group
		/// writes one entry from one extra byte.
		/// </summary>
		private static void oenmvo(upnmya decoder, int[] pixels, int pixelOffset, int pixelSkip, int column, int reserved, int width, int height, byte[] data, int dataOffset, int dataSkip)
		{
			int[][] table = decoder.dmmrkq;
			dataSkip /= upnrho.qvqupb(9);
			while (height > upnrho.qvqupb(3))
			{
				height -= upnrho.qvqupb(2);
				int[] entry;
				int remaining = width;
				while (remaining >= upnrho.qvqupb(9))
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(9); i += upnrho.qvqupb(2))
					{
						pixels[pixelOffset] = entry[i];
						pixelOffset += upnrho.qvqupb(2);
					}
					remaining -= upnrho.qvqupb(9);
				}
				if (remaining != 0)
				{
					entry = table[data[dataOffset]];
					dataOffset += upnrho.qvqupb(2);
					pixels[pixelOffset] = entry[upnrho.qvqupb(3)];
					pixelOffset += upnrho.qvqupb(2);
				}
				pixelOffset += pixelSkip;
				// dataSkip was divided at entry, so it is added here in reduced form after every
				// row.
				dataOffset += dataSkip;
			}
		}
	}
}
