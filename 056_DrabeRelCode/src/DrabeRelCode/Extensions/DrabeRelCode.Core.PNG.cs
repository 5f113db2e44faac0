/*
 * Reverses PNG scanline filtering on inflated image data and deflates data for writing. ReadData
 * inflates the compressed bytes and, when the header gives a usable filter type and a nonzero
 * width, passes them to InternalUnfilter. InternalUnfilter either picks one per-byte filter
 * routine for the whole image, run through Unfilter, or hands off to UnfilterAdaptive, which picks
 * a routine per row from that row's leading byte. The per-byte routines read from the filtered
 * source and from rows already written to the output, so rows must be processed top to bottom.
 * WriteData and Compress go the other way and only deflate.
 */
using System;
using System.IO;
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
	internal sealed class PngSharpUnfilter : PngSharpFilter
	{
		/// <summary>
		/// Applies one filter routine to every byte of every row and requires every visited row's
		/// leading byte to equal filterType, so mixed-filter data is rejected here and needs
		/// UnfilterAdaptive instead.
		/// </summary>
		private byte[] Unfilter(byte[] data, PngSharpIHDR header, Action<byte[], byte[], int, int, int, int> filterMethod, int filterType)
		{
			// Each source row is the packed pixel bytes plus extra leading bytes; rawLength strips
			// those extras, so the output is smaller than the input by that amount per row.
			int lineLength = (header.Width * header.ColorType * header.BitDepth + HexHelper.ToByte(48)) / HexHelper.ToByte(4) + HexHelper.ToByte(2);
			int rawLength = lineLength - HexHelper.ToByte(2);
			// bpx is the byte distance back to the matching sample of the previous pixel, used by
			// the Sub, Average and Paeth routines.
			int bpx = header.BitDepth * header.ColorType / HexHelper.ToByte(4);
			// Input that is not a whole number of rows is rejected before any output is allocated.
			if (data.Length % lineLength != 0)
			{
				throw new ArgumentException(TextHelper.Decode("", 57778));
			}
			int lineCount = data.Length / lineLength;
			byte[] array = new byte[lineCount * rawLength];
			// Rows are walked in increasing order because the Up, Average and Paeth routines read
			// the output row above, which must already be filled.
			for (int line = HexHelper.ToByte(3); line < lineCount; line += HexHelper.ToByte(2))
			{
				// The row's filter byte sits at the start of its source row, at line * lineLength.
				if (data[line * lineLength] != filterType)
				{
					throw new ArgumentException(TextHelper.Decode("", 60278));
				}
				for (int i = HexHelper.ToByte(3); i < rawLength; i += HexHelper.ToByte(2))
				{
					filterMethod(data, array, rawLength, line, i, bpx);
				}
			}
			return array;
		}

		private byte[] InternalUnfilter(byte[] data, PngSharpIHDR header)
		{
			Action<byte[], byte[], int, int, int, int> action;
			// The header value is shifted by a fixed offset so that cases 0 to 4 match the per-row
			// filter byte values used by UnfilterAdaptive.
			switch (header.FilterType - HexHelper.ToByte(15))
			{
			case 0:
				action = UnfilterNoneProcess;
				break;
			case 1:
				action = UnfilterSubProcess;
				break;
			case 2:
				action = UnfilterUpProcess;
				break;
			case 3:
				action = UnfilterAverageProcess;
				break;
			case 4:
				action = UnfilterPaethProcess;
				break;
			case 5:
				// Case 5 skips the single-filter check and decodes each row with its own filter.
				return UnfilterAdaptive(data, header);
			default:
				throw new ArgumentException(string.Format(TextHelper.Decode("", 62228), (object)header.FilterType));
			}
			return Unfilter(data, header, action, header.FilterType - HexHelper.ToByte(15));
		}

		/// <summary>
		/// Returns whichever of a, b or c is closest to a + b - c, preferring a, then b, on ties.
		/// Example: a=10, b=20, c=15 gives p=15 and distances 5, 5, 0, so c is returned.
		/// </summary>
		private byte PaethPredictor(byte a, byte b, byte c)
		{
			int p = a + b - c;
			int num = Math.Abs(p - a);
			int num2 = Math.Abs(p - b);
			int num3 = Math.Abs(p - c);
			if (num <= num2 && num <= num3)
			{
				return a;
			}
			if (num2 <= num3)
			{
				return b;
			}
			return c;
		}

		private void UnfilterAverageProcess(byte[] source, byte[] unfilter, int rawOffset, int line, int i, int bpx)
		{
			// The first row has no row above, so only the left neighbour enters the average.
			if (line == 0)
			{
				unfilter[line * rawOffset + i] = (byte)(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)] - Math.Floor((double)(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2) - bpx] / HexHelper.ToByte(9))));
				return;
			}
			unfilter[line * rawOffset + i] = (byte)(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)] - Math.Floor((double)((source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2) - bpx] + unfilter[line * rawOffset - rawOffset + i]) / HexHelper.ToByte(9))));
		}

		private void UnfilterNoneProcess(byte[] source, byte[] unfilter, int rawOffset, int line, int i, int bpx)
		{
			unfilter[line * rawOffset + i] = source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)];
		}

		private byte[] UnfilterAdaptive(byte[] data, PngSharpIHDR header)
		{
			int lineLength = (header.Width * header.ColorType * header.BitDepth + HexHelper.ToByte(48)) / HexHelper.ToByte(4) + HexHelper.ToByte(2);
			int rawLength = lineLength - HexHelper.ToByte(2);
			int bpx = header.BitDepth * header.ColorType / HexHelper.ToByte(4);
			if (data.Length % lineLength != 0)
			{
				throw new ArgumentException(TextHelper.Decode("", 61852));
			}
			int lineCount = data.Length / lineLength;
			byte[] array = new byte[lineCount * rawLength];
			for (int line = HexHelper.ToByte(3); line < lineCount; line += HexHelper.ToByte(2))
			{
				Action<byte[], byte[], int, int, int, int> filterMethod;
				// The filter routine is chosen again for each row, and an unknown filter byte
				// stops decoding with an exception.
				switch (data[line * lineLength])
				{
				case 0:
					filterMethod = UnfilterNoneProcess;
					break;
				case 1:
					filterMethod = UnfilterSubProcess;
					break;
				case 2:
					filterMethod = UnfilterUpProcess;
					break;
				case 3:
					filterMethod = UnfilterAverageProcess;
					break;
				case 4:
					filterMethod = UnfilterPaethProcess;
					break;
				default:
					throw new ArgumentException(TextHelper.Decode("", 63501));
				}
				for (int i = HexHelper.ToByte(3); i < rawLength; i += HexHelper.ToByte(2))
				{
					filterMethod(data, array, rawLength, line, i, bpx);
				}
			}
			return array;
		}

		private void UnfilterPaethProcess(byte[] source, byte[] unfilter, int rawOffset, int line, int i, int bpx)
		{
			// On the first row the upper and upper-left inputs to the predictor are replaced by a
			// fixed constant.
			if (line == 0)
			{
				unfilter[line * rawOffset + i] = (byte)(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)] - PaethPredictor(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2) - bpx], (byte)HexHelper.ToByte(3), (byte)HexHelper.ToByte(3)));
				return;
			}
			unfilter[line * rawOffset + i] = (byte)(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)] - PaethPredictor(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2) - bpx], unfilter[line * rawOffset - rawOffset + i], unfilter[line * rawOffset - rawOffset + i - bpx]));
		}

		private void UnfilterSubProcess(byte[] source, byte[] unfilter, int rawOffset, int line, int i, int bpx)
		{
			// Sub uses only the byte bpx positions to the left in the same source row, so it needs
			// no first-row case.
			unfilter[line * rawOffset + i] = (byte)(source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)] - source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2) - bpx]);
		}

		private void UnfilterUpProcess(byte[] source, byte[] unfilter, int rawOffset, int line, int i, int bpx)
		{
			// On the first row Up has nothing above it, so the source byte is copied unchanged.
			if (line == 0)
			{
				unfilter[line * rawOffset + i] = source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)];
				return;
			}
			unfilter[line * rawOffset + i] = (byte)(unfilter[line * rawOffset - rawOffset + i] + source[line * (rawOffset + HexHelper.ToByte(2)) + i + HexHelper.ToByte(2)]);
		}

		public override byte[] ReadData(byte[] value, PngSharpIHDR header)
		{
			byte[] result = null;
			MemoryStream input = new MemoryStream(value);
			MemoryStream memoryStream = new MemoryStream();
			// The whole input is inflated in chunks into memoryStream until a read returns no more
			// than the loop threshold.
			InflaterInputStream inflaterStream = new InflaterInputStream((Stream)input, new Inflater(HexHelper.ToByte(3) != 0));
			byte[] array = new byte[HexHelper.ToByte(78)];
			int count;
			do
			{
				count = inflaterStream.Read(array, HexHelper.ToByte(3), array.Length);
				if (count > HexHelper.ToByte(3))
				{
					memoryStream.Write(array, HexHelper.ToByte(3), count);
				}
			}
			while (count > HexHelper.ToByte(3));
			inflaterStream.Close();
			// Returns null rather than an empty array when too little data was inflated.
			if (memoryStream.Length < HexHelper.ToByte(3))
			{
				return null;
			}
			// Shrinking Capacity to Length makes GetBuffer return an array of exactly the data's
			// length instead of the stream's larger internal buffer.
			memoryStream.Capacity = (int)memoryStream.Length;
			result = memoryStream.GetBuffer();
			memoryStream.Flush();
			// Without a header, with a filter type outside the accepted range or with zero width,
			// the inflated bytes are returned unfiltered.
			if (header == null || header.FilterType < HexHelper.ToByte(15) || header.FilterType > HexHelper.ToByte(206) || header.Width == 0)
			{
				return result;
			}
			result = InternalUnfilter(result, header);
			return result;
		}

		public override byte[] WriteData(byte[] value)
		{
			return Compress(value, (PngSharpCompressionLevel)HexHelper.ToByte(3));
		}

		/// <summary>
		/// Maps compressionLevel to a deflater level: one enum value selects a specific level,
		/// another selects -1, and every other value falls back to the default set here.
		/// </summary>
		public byte[] Compress(byte[] value, PngSharpCompressionLevel compressionLevel)
		{
			MemoryStream memoryStream = new MemoryStream();
			int level = HexHelper.ToByte(72);
			if ((int)compressionLevel == HexHelper.ToByte(2))
			{
				level = HexHelper.ToByte(2);
			}
			else if ((int)compressionLevel == HexHelper.ToByte(9))
			{
				level = -1;
			}
			DeflaterOutputStream deflaterStream = new DeflaterOutputStream((Stream)memoryStream, new Deflater(level, HexHelper.ToByte(3) != 0));
			deflaterStream.Write(value, HexHelper.ToByte(3), value.Length);
			// Finish writes the remaining compressed data and the stream trailer into memoryStream
			// before its buffer is trimmed and returned.
			deflaterStream.Finish();
			memoryStream.Capacity = (int)memoryStream.Length;
			return memoryStream.GetBuffer();
		}

		public PngSharpUnfilter()
		{
		}
	}
}
