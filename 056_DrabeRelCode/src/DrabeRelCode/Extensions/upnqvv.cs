/*
 * Turns a raw bitmap buffer into output rows, a palette and a per-pixel transparency mask, all
 * stored on an upnqvu object. euioqf reads the pixel format from iyybvm.ytbffp and hands control
 * to WriteIndexed or WriteTrueColor. Both methods read source bytes through qixkcs, write rows in
 * reverse vertical order and fill the output's row, palette, alpha, mask and flag fields.
 * WriteIndexed reads its palette and pixel offsets from the instance held in iyybvm.wqxtrg, while
 * WriteTrueColor uses this instance's pvgmem, so those fields must be set before euioqf runs.
 */
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Transforms bitmap data into rows, a color table and
	/// transparency information ready to be written as an image.
	/// </summary>
	internal sealed class upnqvv : upnqss
	{
		#region Private fields
		/// <summary>
		/// The bitmap data to be converted.
		/// </summary>
		private readonly byte[] bitmapData;

		/// <summary>
		/// The length of the bitmap data in bytes.
		/// </summary>
		private readonly int bitmapLength;
		#endregion

		#region Public fields
		/// <summary>
		/// The offset of the color table within the bitmap data.
		/// </summary>
		internal int pvgmek;

		internal bool pvgmel;

		/// <summary>
		/// The offset of the pixels within the bitmap data.
		/// </summary>
		internal int pvgmem;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs with the arguments a new instance of this class.
		/// </summary>
		/// <param name="data">The bitmap data to be converted.</param>
		/// <param name="length">
		/// The length of the bitmap data in bytes.
		/// </param>
		public upnqvv(byte[] data, int length)
		{
			// Only the array reference is kept, so later changes by the caller are visible here,
			// and length is not checked against the array's real size.
			bitmapData = data;
			bitmapLength = length;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Converts an indexed bitmap.
		/// </summary>
		/// <param name="bitDepth">
		/// The amount of bits per pixel.
		/// </param>
		/// <param name="output">
		/// The resulting data to write.
		/// </param>
		private void WriteIndexed(
			int bitDepth,
			upnqvu output)
		{
			// firstTransparent and lastTransparent bound the first contiguous run of transparent
			// palette entries; -1 means no transparent entry was found.
			int firstTransparent = -1;
			uint paletteSize = iyybvm.ytbffp.hvtkut;
			int width = (int)iyybvm.ytbffp.hvtkvc;
			int height = (int)iyybvm.ytbffp.hvtkuu;
			// The cast throws InvalidCastException if iyybvm.wqxtrg holds an object of another
			// type.
			int paletteOffset = ((upnqvv)(object)iyybvm.wqxtrg).pvgmek;
			int pixelOffset = ((upnqvv)(object)iyybvm.wqxtrg).pvgmem;
			upnqoz transparency = new upnqoz(width, height);
			int lastTransparent = -1;
			bool scatteredTransparency = upnrho.qvqupb(3) != 0;

			// grayPalette is only a candidate for one depth and two palette sizes; the loop below
			// clears it as soon as one entry's three colour bytes differ.
			bool grayPalette = bitDepth == upnrho.qvqupb(4) &&
				(paletteSize == upnrho.qvqupb(17) ||
				paletteSize == upnrho.qvqupb(3));
			int monochromeOrder = upnrho.qvqupb(3);
			// Output entries and source entries use different strides, and two of the three copied
			// colour bytes swap places while the third keeps its position.
			byte[] palette = new byte[
				upnrho.qvqupb(20) * (int)paletteSize];
			for (int index = upnrho.qvqupb(3);
				index < paletteSize;
				index += upnrho.qvqupb(2))
			{
				palette[upnrho.qvqupb(20) * index] = qixkcs[
					paletteOffset + upnrho.qvqupb(10) * index + upnrho.qvqupb(9)];
				palette[upnrho.qvqupb(20) * index + upnrho.qvqupb(9)] = qixkcs[
					paletteOffset + upnrho.qvqupb(10) * index];
				palette[upnrho.qvqupb(20) * index + upnrho.qvqupb(2)] = qixkcs[
					paletteOffset + upnrho.qvqupb(10) * index + upnrho.qvqupb(2)];

				if (grayPalette)
				{
					grayPalette =
						palette[upnrho.qvqupb(20) * index] ==
						palette[upnrho.qvqupb(20) * index + upnrho.qvqupb(2)] &&
						palette[upnrho.qvqupb(20) * index] ==
						palette[upnrho.qvqupb(20) * index + upnrho.qvqupb(9)];
				}

				// An entry counts as transparent when the source byte after its colour bytes is
				// below a fixed threshold.
				if (qixkcs[
					paletteOffset +
					upnrho.qvqupb(10) * index +
					upnrho.qvqupb(20)] < upnrho.qvqupb(51))
				{
					if (firstTransparent == -1)
					{
						firstTransparent = index;
					}

					// The run grows only when this index directly follows the previous transparent
					// index in loop order, so a later, separate transparent entry leaves
					// lastTransparent unchanged.
					if (lastTransparent == -1 ||
						lastTransparent == index - upnrho.qvqupb(2))
					{
						lastTransparent = index;
					}

					// A transparent entry outside the first run sets scatteredTransparency; the
					// mask does not mark such entries, because the per-pixel test only checks the
					// range.
					if (lastTransparent != index)
					{
						scatteredTransparency = upnrho.qvqupb(2) != 0;
					}
				}
			}

			// At this depth monochromeOrder records which of two fixed two-entry palette layouts
			// matched. An empty palette gets the same value as the first layout, the second layout
			// gives -1, and any other palette keeps the starting value.
			if (bitDepth == upnrho.qvqupb(2))
			{
				if (paletteSize == 0)
				{
					monochromeOrder = upnrho.qvqupb(2);
				}

				if (paletteSize == upnrho.qvqupb(9))
				{
					if (palette[upnrho.qvqupb(3)] == 0 &&
						palette[upnrho.qvqupb(2)] == 0 &&
						palette[upnrho.qvqupb(9)] == 0 &&
						palette[upnrho.qvqupb(20)] == upnrho.qvqupb(27) &&
						palette[upnrho.qvqupb(10)] == upnrho.qvqupb(27) &&
						palette[upnrho.qvqupb(29)] == upnrho.qvqupb(27))
					{
						monochromeOrder = upnrho.qvqupb(2);
					}

					if (palette[upnrho.qvqupb(29)] == 0 &&
						palette[upnrho.qvqupb(10)] == 0 &&
						palette[upnrho.qvqupb(20)] == 0 &&
						palette[upnrho.qvqupb(9)] == upnrho.qvqupb(27) &&
						palette[upnrho.qvqupb(2)] == upnrho.qvqupb(27) &&
						palette[upnrho.qvqupb(3)] == upnrho.qvqupb(27))
					{
						monochromeOrder = -1;
					}
				}
			}

			// The padded row length uses the same formula as rowLength below, so every write of
			// the row loop stays inside this buffer.
			byte[] rows = new byte[(width * bitDepth + upnrho.qvqupb(48)) /
				upnrho.qvqupb(4) * height];
			byte[] encoded = null;
			int encodedFlag = upnrho.qvqupb(3);
			// Encoding is tried only at this depth and only when the output's option flag is off.
			// The result is kept only if its length passes the threshold; it is then trimmed with
			// Array.Resize and encodedFlag becomes -1. Otherwise encoded stays null.
			if (bitDepth == upnrho.qvqupb(2) &&
				!output.kvptsi.txqrpd.xhrvgm)
			{
				byte[] buffer = new byte[rows.Length];
				int encodedLength = upnqoy.kvxscg(
					ref buffer,
					qixkcs,
					(uint)pixelOffset,
					(uint)width,
					(uint)height);
				if (encodedLength > upnrho.qvqupb(3))
				{
					global::System.Array.Resize<byte>(ref buffer, encodedLength);
					encoded = buffer;
					encodedFlag = -1;
				}
			}

			int source = upnrho.qvqupb(3);
			if (bitDepth == upnrho.qvqupb(4) ||
				bitDepth == upnrho.qvqupb(10) ||
				bitDepth == upnrho.qvqupb(2))
			{
				int rowLength = (width * bitDepth + upnrho.qvqupb(48)) /
					upnrho.qvqupb(4);
				for (int row = upnrho.qvqupb(3);
					row < height;
					row += upnrho.qvqupb(2))
				{
					// bupkoq opens the mask row before the per-pixel calls for that row.
					transparency.bupkoq(row);

					// target falls as row grows, so the first source row lands in the last output
					// row.
					int target = (height - upnrho.qvqupb(2) - row) * rowLength;
					for (int column = upnrho.qvqupb(3);
						column < rowLength;
						column += upnrho.qvqupb(2))
					{
						// With a gray palette the row stores the palette byte for the index, not
						// the index itself.
						if (grayPalette)
						{
							rows[target] = palette[
								upnrho.qvqupb(20) * qixkcs[pixelOffset + source]];
						}
						else
						{
							rows[target] = qixkcs[pixelOffset + source];
						}

						// The mask is filled only when a transparent entry exists; a pixel is
						// marked when its index lies within the first and last transparent
						// entries.
						if (firstTransparent != -1)
						{
							int value = qixkcs[pixelOffset + source];
							if (bitDepth == upnrho.qvqupb(4))
							{
								transparency.bupkoo(value >= firstTransparent &&
									value <= lastTransparent);
							}
							else if (bitDepth == upnrho.qvqupb(10))
							{
								// Each source byte carries two indices, split by masking and
								// division, and the high part is tested first.
								int high = (value & upnrho.qvqupb(2564)) / upnrho.qvqupb(74),
									low = value & upnrho.qvqupb(206);
								transparency.bupkoo(high >= firstTransparent &&
									high <= lastTransparent);
								transparency.bupkoo(low >= firstTransparent &&
									low <= lastTransparent);
							}
							else if (bitDepth == upnrho.qvqupb(2))
							{
								for (int bit = upnrho.qvqupb(2);
									bit <= upnrho.qvqupb(4);
									bit += upnrho.qvqupb(2))
								{
									// The top part of value is tested, then value is multiplied to
									// move the next index into that position.
									int pixel = (value & upnrho.qvqupb(51)) /
										upnrho.qvqupb(51);
									transparency.bupkoo(pixel >= firstTransparent &&
										pixel <= lastTransparent);
									value *= upnrho.qvqupb(9);
								}
							}
						}

						source += upnrho.qvqupb(2);
						target += upnrho.qvqupb(2);
					}

					// source is snapped to a multiple of the same factor after each row, so the
					// next row starts at an aligned offset.
					source = upnrho.qvqupb(10) * ((source + upnrho.qvqupb(20)) /
						upnrho.qvqupb(10));
				}
			}
			else
			{
				// Other depths throw; the message comes from upnrhr.qvqupl.
				throw new global::System.NotImplementedException(
					upnrhr.qvqupl("", 58742));
			}

			output.fukkir = rows;
			output.fukkit = rows.Length;
			// Without an encoded result the output's encoded fields are left as they were.
			if (encoded != null)
			{
				output.fukkis = encoded;
				output.fukkiu = encoded.Length;
			}
			output.kvptsk = grayPalette;
			output.kvptsl = encodedFlag;
			output.kvptsj = monochromeOrder;
			output.fukkiv = palette;
			output.fukkiw = palette.Length;
			output.kvptsm = scatteredTransparency;
			// The mask is attached only when at least one transparent entry was found.
			if (transparency != null &&
				firstTransparent != -1)
			{
				output.fukkip = transparency.amfwpz;
				output.fukkiq = transparency.amfwpz.Length;
			}
		}

		/// <summary>
		/// Converts a true color bitmap.
		/// </summary>
		/// <param name="bytesPerPixel">
		/// The amount of bytes per pixel.
		/// </param>
		/// <param name="bitDepth">
		/// The amount of bits per channel.
		/// </param>
		/// <param name="withAlpha">
		/// Indicates if the pixels carry an alpha channel.
		/// </param>
		/// <param name="output">
		/// The resulting data to write.
		/// </param>
		private void WriteTrueColor(
			int bytesPerPixel,
			int bitDepth,
			bool withAlpha,
			upnqvu output)
		{
			int width = (int)iyybvm.ytbffp.hvtkvc;
			int height = (int)iyybvm.ytbffp.hvtkuu;
			// For one byte count channels is changed, so the branch below handles two source
			// layouts.
			int channels = bytesPerPixel;
			if (bytesPerPixel == upnrho.qvqupb(10))
			{
				channels = upnrho.qvqupb(20);
			}

			byte[] rows = new byte[
				bytesPerPixel * width * height];
			// alpha and transparency exist only when withAlpha is set, and both are read only
			// under that flag.
			byte[] alpha = withAlpha
				? new byte[width * height]
				: null;
			upnqoz transparency = withAlpha
				? new upnqoz(width, height)
				: null;

			int pixelOffset = pvgmem;
			int source = upnrho.qvqupb(3);
			if (channels == upnrho.qvqupb(20))
			{
				for (int row = upnrho.qvqupb(3);
					row < height;
					row += upnrho.qvqupb(2))
				{
					// Rows are written in reverse order, as in WriteIndexed, and alphaIndex points
					// at the same reversed row.
					int target = upnrho.qvqupb(20) *
						(height - upnrho.qvqupb(2) - row) * width,
						alphaIndex = upnrho.qvqupb(3);
					if (withAlpha)
					{
						transparency.bupkoq(row);
						alphaIndex = (height - upnrho.qvqupb(2) - row) * width;
					}

					for (int column = upnrho.qvqupb(3);
						column < width;
						column += upnrho.qvqupb(2))
					{
						// Two colour bytes swap places, matching the palette byte order in
						// WriteIndexed.
						rows[target] = qixkcs[
							pixelOffset + source +
							upnrho.qvqupb(9)];
						rows[target + upnrho.qvqupb(9)] = qixkcs[
							pixelOffset + source];
						rows[target + upnrho.qvqupb(2)] = qixkcs[
							pixelOffset + source +
							upnrho.qvqupb(2)];

						if (withAlpha)
						{
							// The same alpha byte goes to both the mask and the alpha array.
							transparency.bupkop(qixkcs[
								pixelOffset + source +
								upnrho.qvqupb(20)]);
							alpha[alphaIndex] = qixkcs[
								pixelOffset + source +
								upnrho.qvqupb(20)];
							alphaIndex += upnrho.qvqupb(2);
						}

						// With alpha the step is a fixed size; without it the step is
						// bytesPerPixel.
						source += withAlpha
							? upnrho.qvqupb(10)
							: bytesPerPixel;
						target += upnrho.qvqupb(20);
					}

					source = upnrho.qvqupb(10) * ((source + upnrho.qvqupb(20)) /
						upnrho.qvqupb(10));
				}
			}
			else if (bytesPerPixel == upnrho.qvqupb(2))
			{
				throw new global::System.NotImplementedException(
					upnrhr.qvqupl("", 62619));
			}

			output.fukkir = rows;
			output.fukkit = rows.Length;
			if (alpha != null)
			{
				output.fukkin = alpha;
				output.fukkio = alpha.Length;
			}
			// transparency is non-null exactly when withAlpha was set.
			if (transparency != null)
			{
				output.fukkip = transparency.amfwpz;
				output.fukkiq = transparency.amfwpz.Length;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Prepares the data into a ready to write format.
		/// </summary>
		/// <param name="output">
		/// The resulting data to write.
		/// </param>
		internal void euioqf(
			upnqvu output)
		{
			// The format is cast to int and offset. Cases 4 and 3 pick true colour, differing in
			// byte count and alpha flag. Cases 2, 1 and 0 pick indexed output at different depths,
			// and any other value throws without a message.
			upnqsr.pdkofz format = iyybvm.ytbffp.hvtkuy;
			switch ((int)format -
				upnrho.qvqupb(10))
			{
			case 4:
				WriteTrueColor(
					upnrho.qvqupb(20),
					upnrho.qvqupb(4),
					upnrho.qvqupb(2) != 0,
					output);
				break;
			case 3:
				WriteTrueColor(
					upnrho.qvqupb(10),
					upnrho.qvqupb(4),
					upnrho.qvqupb(3) != 0,
					output);
				break;
			case 2:
				WriteIndexed(
					upnrho.qvqupb(4),
					output);
				break;
			case 1:
				WriteIndexed(
					upnrho.qvqupb(10),
					output);
				break;
			case 0:
				WriteIndexed(
					upnrho.qvqupb(2),
					output);
				break;
			default:
				throw new global::System.NotImplementedException();
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the bitmap data to be converted.
		/// </summary>
		public byte[] qixkcs
		{
			get
			{
				// Returns the stored array itself, not a copy.
				return bitmapData;
			}
		}

		/// <summary>
		/// Gets the length of the bitmap data in bytes.
		/// </summary>
		public int qixkct
		{
			get
			{
				// Returns the length given to the constructor, whatever the array's actual size.
				return bitmapLength;
			}
		}
		#endregion
	}
}
