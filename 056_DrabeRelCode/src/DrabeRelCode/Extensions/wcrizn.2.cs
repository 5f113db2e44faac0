/*
 * Fills a rectangle of an int pixel array from a byte source, one routine per source layout. Every
 * routine has the same signature and the same row walk: height rows of width pixels, one int
 * written per pixel, and after each row rowSkip is added to the output index and a rescaled
 * sourceSkip to the source position. The routines differ only in how a source pixel becomes an
 * int. nmquon expands bytes through the converter's nwkizc table. The others read
 * converter.nwkiyr-spaced components from the bytes, or from a short array built by wcriyt.adepqu,
 * and pass them to nmqunf, nmqung, nmqunj or nmqunk, in some cases after scaling by an alpha
 * component.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrizn
    {
		/// <summary>
		/// Each source byte picks an int array from the converter's nwkizc table, and the inner
		/// loop copies that array's elements from index sqfrgc(3) up to sqfrgc(9) into consecutive
		/// pixels, so one byte fills sqfrgc(9) output columns.
		/// </summary>
		private static void nmquon(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int[][] table = converter.nwkizc;
			// Because one byte covers sqfrgc(9) pixels, dividing sourceSkip by the same value
			// turns a pixel count into a byte count for the row advance below.
			sourceSkip /= wcrmye.sqfrgc(9);
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				int[] entry = null;
				int remaining = width;
				while (remaining >= wcrmye.sqfrgc(9))
				{
					entry = table[(int)source[sourceOffset]];
					sourceOffset += wcrmye.sqfrgc(2);
					for (int n = wcrmye.sqfrgc(3); n < wcrmye.sqfrgc(9); n += wcrmye.sqfrgc(2))
					{
						pixels[offset] = entry[n];
						offset += wcrmye.sqfrgc(2);
					}
					remaining -= wcrmye.sqfrgc(9);
				}
				// When width leaves a remainder, one more byte is consumed and only the first
				// element of its table entry is written before the row ends.
				if (remaining != 0)
				{
					entry = table[(int)source[sourceOffset]];
					sourceOffset += wcrmye.sqfrgc(2);
					pixels[offset] = entry[wcrmye.sqfrgc(3)];
					offset += wcrmye.sqfrgc(2);
				}
				// rowSkip moves the output index over the part of each pixel row outside the
				// rectangle; sourceSkip does the same in the source.
				offset += rowSkip;
				sourceOffset += sourceSkip;
			}
		}

		/// <summary>
		/// Each pixel's bytes at sourceOffset and the two offsets after it go to nmqunf, whose int
		/// result is stored. The source position advances by converter.nwkiyr bytes per pixel, so
		/// any bytes between pixels are skipped.
		/// </summary>
		private static void nmquoo(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int pixelStep = converter.nwkiyr;
			// sourceSkip arrives in pixels and is multiplied by the per-pixel byte step so it can
			// be added straight to the byte offset.
			sourceSkip *= pixelStep;
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				int remaining = width;
				// Columns are done in blocks of sqfrgc(4). The loop below handles the leftover
				// count only when it is above sqfrgc(3) and no more than sqfrgc(47).
				while (remaining >= wcrmye.sqfrgc(4))
				{
					for (int n = wcrmye.sqfrgc(3); n < wcrmye.sqfrgc(4); n += wcrmye.sqfrgc(2))
					{
						pixels[offset] = nmqunf(source[sourceOffset], source[sourceOffset + wcrmye.sqfrgc(2)], source[sourceOffset + wcrmye.sqfrgc(9)]);
						offset += wcrmye.sqfrgc(2);
						sourceOffset += pixelStep;
					}
					remaining -= wcrmye.sqfrgc(4);
				}
				if (remaining > wcrmye.sqfrgc(3) && remaining <= wcrmye.sqfrgc(47))
				{
					for (int n = remaining; n > wcrmye.sqfrgc(3); n -= wcrmye.sqfrgc(2))
					{
						pixels[offset] = nmqunf(source[sourceOffset], source[sourceOffset + wcrmye.sqfrgc(2)], source[sourceOffset + wcrmye.sqfrgc(9)]);
						offset += wcrmye.sqfrgc(2);
						sourceOffset += pixelStep;
					}
				}
				offset += rowSkip;
				sourceOffset += sourceSkip;
			}
		}

		/// <summary>
		/// Follows the same walk as nmquoo, but also reads a fourth byte at offset sqfrgc(20) and
		/// passes all four bytes to nmqung.
		/// </summary>
		private static void nmquop(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int pixelStep = converter.nwkiyr;
			sourceSkip *= pixelStep;
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				int remaining = width;
				while (remaining >= wcrmye.sqfrgc(4))
				{
					for (int n = wcrmye.sqfrgc(3); n < wcrmye.sqfrgc(4); n += wcrmye.sqfrgc(2))
					{
						pixels[offset] = nmqung(source[sourceOffset], source[sourceOffset + wcrmye.sqfrgc(2)], source[sourceOffset + wcrmye.sqfrgc(9)], source[sourceOffset + wcrmye.sqfrgc(20)]);
						offset += wcrmye.sqfrgc(2);
						sourceOffset += pixelStep;
					}
					remaining -= wcrmye.sqfrgc(4);
				}
				if (remaining > wcrmye.sqfrgc(3) && remaining <= wcrmye.sqfrgc(47))
				{
					for (int n = remaining; n > wcrmye.sqfrgc(3); n -= wcrmye.sqfrgc(2))
					{
						pixels[offset] = nmqung(source[sourceOffset], source[sourceOffset + wcrmye.sqfrgc(2)], source[sourceOffset + wcrmye.sqfrgc(9)], source[sourceOffset + wcrmye.sqfrgc(20)]);
						offset += wcrmye.sqfrgc(2);
						sourceOffset += pixelStep;
					}
				}
				offset += rowSkip;
				sourceOffset += sourceSkip;
			}
		}

		/// <summary>
		/// The byte at offset sqfrgc(20) is taken as alpha, and each of the other three bytes is
		/// scaled by it as (value * alpha + sqfrgc(123)) / sqfrgc(27) before the four values go to
		/// nmqung. Every column is handled singly, with no block loop.
		/// </summary>
		private static void nmquoq(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int pixelStep = converter.nwkiyr;
			sourceSkip *= pixelStep;
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				// The column parameter is reused as the per-row countdown, so its incoming value
				// is not read.
				for (column = width; column > wcrmye.sqfrgc(3); column -= wcrmye.sqfrgc(2))
				{
					int alpha = source[sourceOffset + wcrmye.sqfrgc(20)];
					int first = (source[sourceOffset] * alpha + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
					int second = (source[sourceOffset + wcrmye.sqfrgc(2)] * alpha + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
					int third = (source[sourceOffset + wcrmye.sqfrgc(9)] * alpha + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
					pixels[offset] = nmqung(first, second, third, alpha);
					offset += wcrmye.sqfrgc(2);
					sourceOffset += pixelStep;
				}
				offset += rowSkip;
				sourceOffset += sourceSkip;
			}
		}

		/// <summary>
		/// The source bytes from sourceOffset onward are turned into a short array by
		/// wcriyt.adepqu, and this array is walked instead of source. Each pixel's first three
		/// samples go to nmqunj.
		/// </summary>
		private static void nmquor(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int pixelStep = converter.nwkiyr;
			sourceSkip *= pixelStep;
			short[] samples = wcriyt.adepqu(source, sourceOffset, source.Length);
			// sourceOffset is already applied by the adepqu call, so the sample index starts at
			// sqfrgc(3). From here on, pixelStep and the scaled sourceSkip count samples rather
			// than bytes.
			int index = wcrmye.sqfrgc(3);
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				for (column = width; column > wcrmye.sqfrgc(3); column -= wcrmye.sqfrgc(2))
				{
					pixels[offset] = nmqunj(samples[index], samples[index + wcrmye.sqfrgc(2)], samples[index + wcrmye.sqfrgc(9)]);
					offset += wcrmye.sqfrgc(2);
					index += pixelStep;
				}
				offset += rowSkip;
				index += sourceSkip;
			}
		}

		/// <summary>
		/// Works like nmquor, but passes four samples per pixel to nmqunk. sourceSkip is scaled
		/// after the samples are built, which has no effect because only index uses it.
		/// </summary>
		private static void nmquos(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int pixelStep = converter.nwkiyr;
			short[] samples = wcriyt.adepqu(source, sourceOffset, source.Length);
			int index = wcrmye.sqfrgc(3);
			sourceSkip *= pixelStep;
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				for (column = width; column > wcrmye.sqfrgc(3); column -= wcrmye.sqfrgc(2))
				{
					pixels[offset] = nmqunk(samples[index], samples[index + wcrmye.sqfrgc(2)], samples[index + wcrmye.sqfrgc(9)], samples[index + wcrmye.sqfrgc(20)]);
					offset += wcrmye.sqfrgc(2);
					index += pixelStep;
				}
				offset += rowSkip;
				index += sourceSkip;
			}
		}

		/// <summary>
		/// Each of the four samples first goes through nmquni. The results are then alpha-scaled
		/// with the same formula as nmquoq and packed with nmqung.
		/// </summary>
		private static void nmquot(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int pixelStep = converter.nwkiyr;
			sourceSkip *= pixelStep;
			short[] samples = wcriyt.adepqu(source, sourceOffset, source.Length);
			int index = wcrmye.sqfrgc(3);
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				for (column = width; column > wcrmye.sqfrgc(3); column -= wcrmye.sqfrgc(2))
				{
					int alpha = nmquni(samples[index + wcrmye.sqfrgc(20)]);
					int first = (nmquni(samples[index]) * alpha + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
					int second = (nmquni(samples[index + wcrmye.sqfrgc(2)]) * alpha + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
					int third = (nmquni(samples[index + wcrmye.sqfrgc(9)]) * alpha + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
					pixels[offset] = nmqung(first, second, third, alpha);
					offset += wcrmye.sqfrgc(2);
					index += pixelStep;
				}
				offset += rowSkip;
				index += sourceSkip;
			}
		}

		/// <summary>
		/// inverseKey is sqfrgc(27) minus the byte at offset sqfrgc(20). Each of the first three
		/// bytes is subtracted from sqfrgc(27) in the same way, multiplied by inverseKey and
		/// divided by sqfrgc(27). The alpha passed to nmqung comes from the byte at sqfrgc(10).
		/// Block and leftover handling match nmquoo.
		/// </summary>
		private static void nmquou(wcrizn converter, int[] pixels, int offset, int rowSkip, int column, int reserved, int width, int height, byte[] source, int sourceOffset, int sourceSkip)
		{
			int pixelStep = converter.nwkiyr;
			sourceSkip *= pixelStep;
			for (int rows = height; rows > wcrmye.sqfrgc(3); rows -= wcrmye.sqfrgc(2))
			{
				int remaining = width;
				while (remaining >= wcrmye.sqfrgc(4))
				{
					for (int n = wcrmye.sqfrgc(3); n < wcrmye.sqfrgc(4); n += wcrmye.sqfrgc(2))
					{
						// The products are computed in int and only the final quotient is cast to
						// short, so the intermediate multiplication is not cut to 16 bits.
						short inverseKey = (short)(wcrmye.sqfrgc(27) - source[sourceOffset + wcrmye.sqfrgc(20)]);
						short first = (short)(inverseKey * (wcrmye.sqfrgc(27) - source[sourceOffset]) / wcrmye.sqfrgc(27));
						short second = (short)(inverseKey * (wcrmye.sqfrgc(27) - source[sourceOffset + wcrmye.sqfrgc(2)]) / wcrmye.sqfrgc(27));
						short third = (short)(inverseKey * (wcrmye.sqfrgc(27) - source[sourceOffset + wcrmye.sqfrgc(9)]) / wcrmye.sqfrgc(27));
						short alpha = source[sourceOffset + wcrmye.sqfrgc(10)];
						pixels[offset] = nmqung(first, second, third, alpha);
						offset += wcrmye.sqfrgc(2);
						sourceOffset += pixelStep;
					}
					remaining -= wcrmye.sqfrgc(4);
				}
				if (remaining > wcrmye.sqfrgc(3) && remaining <= wcrmye.sqfrgc(47))
				{
					for (int n = remaining; n > wcrmye.sqfrgc(3); n -= wcrmye.sqfrgc(2))
					{
						short inverseKey = (short)(wcrmye.sqfrgc(27) - source[sourceOffset + wcrmye.sqfrgc(20)]);
						short first = (short)(inverseKey * (wcrmye.sqfrgc(27) - source[sourceOffset]) / wcrmye.sqfrgc(27));
						short second = (short)(inverseKey * (wcrmye.sqfrgc(27) - source[sourceOffset + wcrmye.sqfrgc(2)]) / wcrmye.sqfrgc(27));
						short third = (short)(inverseKey * (wcrmye.sqfrgc(27) - source[sourceOffset + wcrmye.sqfrgc(9)]) / wcrmye.sqfrgc(27));
						short alpha = source[sourceOffset + wcrmye.sqfrgc(10)];
						pixels[offset] = nmqung(first, second, third, alpha);
						offset += wcrmye.sqfrgc(2);
						sourceOffset += pixelStep;
					}
				}
				offset += rowSkip;
				sourceOffset += sourceSkip;
			}
		}
    }
}
