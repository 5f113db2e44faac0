using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class DibImageDecoder : shygxc
    {
        /// <summary>
        /// Byte buffer that every decode step reads pixels and palette entries from, through Data.
        /// Nothing checks it against length.
        /// </summary>
        readonly byte[] data;

        readonly int length;

        /// <summary>
        /// Start of the palette in the buffer. DecodeIndexed reads it from the instance found at
        /// iqitny.fgenay, not from this one, so it must be set on that instance before decoding.
        /// </summary>
        internal int paletteOffset;

        internal bool extraFlag;

        /// <summary>
        /// Start of the pixel rows in the buffer. DecodeDirectColor reads this instance's value;
        /// DecodeIndexed reads the one on iqitny.fgenay.
        /// </summary>
        internal int pixelOffset;

        public DibImageDecoder(byte[] data, int length)
        {
            this.data = data;
            this.length = length;
        }

        /// <summary>
        /// Builds the output palette, the pixel rows, an optional packed copy and an optional
        /// transparency mask for an indexed image. It gets the size and color count from
        /// iqitny.yrovae, the offsets from the iqitny.fgenay instance and the bytes from this
        /// instance's Data. The palette must be read in full first, because the grayscale test, the
        /// polarity and the transparent index range all come from it before any pixel is copied.
        /// </summary>
        private void DecodeIndexed(int bitsPerPixel, shyhae result)
        {
            bool hasTransparencyGap = shyhmb.dpdmfl(3) != 0;
            int width = (int)iqitny.yrovae.pamjdw;
            int height = (int)iqitny.yrovae.pamjdo;
            shygtj alphaMask = new shygtj(width, height);
            uint colorCount = iqitny.yrovae.pamjdn;

            DibImageDecoder source = (DibImageDecoder)(object)iqitny.fgenay;
            int sourcePaletteOffset = source.paletteOffset;
            int pixelStart = source.pixelOffset;

            int firstTransparent = -1;
            int lastTransparent = -1;

            // The starting grayscale guess depends on the bit depth and, for one depth, on the
            // color count. The palette loop can only clear it later, never set it.
            bool isGrayscale;
            if (bitsPerPixel != shyhmb.dpdmfl(4))
            {
                isGrayscale = shyhmb.dpdmfl(3) != 0;
            }
            else if ((int)colorCount == shyhmb.dpdmfl(17))
            {
                isGrayscale = shyhmb.dpdmfl(2) != 0;
            }
            else
            {
                isGrayscale = (int)colorCount == shyhmb.dpdmfl(3);
            }

            int polarity = shyhmb.dpdmfl(3);

            byte[] palette = new byte[shyhmb.dpdmfl(20) * (int)colorCount];

            // Each source entry spans dpdmfl(10) bytes and each output entry dpdmfl(20) bytes. The
            // bytes at offsets zero and dpdmfl(9) trade places, and the one at dpdmfl(2) keeps its
            // place.
            for (int index = shyhmb.dpdmfl(3); index < colorCount; index += shyhmb.dpdmfl(2))
            {
                int entry = shyhmb.dpdmfl(20) * index;
                int sourceEntry = sourcePaletteOffset + shyhmb.dpdmfl(10) * index;

                palette[entry] = Data[sourceEntry + shyhmb.dpdmfl(9)];

                palette[entry + shyhmb.dpdmfl(2)] = Data[sourceEntry + shyhmb.dpdmfl(2)];

                palette[entry + shyhmb.dpdmfl(9)] = Data[sourceEntry];

                // Once one entry's components differ, the flag stays at its cleared value for all
                // remaining entries.
                if (isGrayscale)
                {
                    isGrayscale = (palette[entry] != palette[entry + shyhmb.dpdmfl(2)]
                        ? shyhmb.dpdmfl(3)
                        : palette[entry] == palette[entry + shyhmb.dpdmfl(9)] ? 1 : 0) != 0;
                }

                // An entry whose byte at offset dpdmfl(20) is below dpdmfl(51) counts as
                // transparent. -1 means none has been found yet.
                if (Data[sourceEntry + shyhmb.dpdmfl(20)] < shyhmb.dpdmfl(51))
                {
                    if (firstTransparent == -1)
                    {
                        firstTransparent = index;
                    }
                    // lastTransparent moves only while transparent indices follow each other. A
                    // later transparent index that breaks the run leaves lastTransparent behind it
                    // and sets hasTransparencyGap, so the mask test treats only the first run as
                    // transparent.
                    if (lastTransparent == -1 || lastTransparent == index - shyhmb.dpdmfl(2))
                    {
                        lastTransparent = index;
                    }
                    if (lastTransparent != index)
                    {
                        hasTransparencyGap = shyhmb.dpdmfl(2) != 0;
                    }
                }
            }

            // Polarity is only decided for this bit depth. It comes from an empty palette, or from
            // a two-entry pattern with one entry of all zero bytes and the other of all dpdmfl(27)
            // bytes; the order of the two entries picks the sign.
            if (bitsPerPixel == shyhmb.dpdmfl(2))
            {
                if (colorCount == 0u)
                {
                    polarity = shyhmb.dpdmfl(2);
                }

                if ((int)colorCount == shyhmb.dpdmfl(9))
                {
                    if (palette[shyhmb.dpdmfl(3)] == 0 && palette[shyhmb.dpdmfl(2)] == 0 && palette[shyhmb.dpdmfl(9)] == 0
                        && palette[shyhmb.dpdmfl(20)] == shyhmb.dpdmfl(27) && palette[shyhmb.dpdmfl(10)] == shyhmb.dpdmfl(27) && palette[shyhmb.dpdmfl(29)] == shyhmb.dpdmfl(27))
                    {
                        polarity = shyhmb.dpdmfl(2);
                    }

                    if (palette[shyhmb.dpdmfl(29)] == 0 && palette[shyhmb.dpdmfl(10)] == 0 && palette[shyhmb.dpdmfl(20)] == 0
                        && palette[shyhmb.dpdmfl(9)] == shyhmb.dpdmfl(27) && palette[shyhmb.dpdmfl(2)] == shyhmb.dpdmfl(27) && palette[shyhmb.dpdmfl(3)] == shyhmb.dpdmfl(27))
                    {
                        polarity = -1;
                    }
                }
            }

            // Bytes per output row, computed from width times bit depth with integer division.
            // Every row is copied for this full stride, not just for the width.
            int rowStride = (width * bitsPerPixel + shyhmb.dpdmfl(48)) / shyhmb.dpdmfl(4);

            byte[] pixels = new byte[rowStride * height];

            byte[] packedPixels = null;

            int packedFlag = shyhmb.dpdmfl(3);

            // The packed copy is built only for this bit depth and when the result's option flag
            // is off. It is kept, and packedFlag set to -1, only if shygti.sfwanq reports a length
            // above the threshold.
            if (bitsPerPixel == shyhmb.dpdmfl(2) && !result.eixszi.rocafx.bosilu)
            {
                byte[] packed = new byte[pixels.Length];

                int packedLength = shygti.sfwanq(ref packed, Data, (uint)pixelStart, (uint)width, (uint)height);

                if (packedLength > shyhmb.dpdmfl(3))
                {
                    if (packedLength == 0)
                    {
                        packedLength = shyhmb.dpdmfl(245);
                    }

                    Array.Resize(ref packed, packedLength);

                    packedPixels = packed;

                    packedFlag = -1;
                }
            }

            int sourceIndex = shyhmb.dpdmfl(3);

            if (bitsPerPixel == shyhmb.dpdmfl(4) || bitsPerPixel == shyhmb.dpdmfl(10) || bitsPerPixel == shyhmb.dpdmfl(2))
            {
                for (int row = shyhmb.dpdmfl(3); row < height; row += shyhmb.dpdmfl(2))
                {
                    alphaMask.dsqfiu(row);

                    // The target row index falls as the source row rises, so the rows land in
                    // reverse order of reading.
                    int target = (height - shyhmb.dpdmfl(2) - row) * rowStride;

                    for (int column = shyhmb.dpdmfl(3); column < rowStride; column += shyhmb.dpdmfl(2))
                    {
                        byte value = Data[pixelStart + sourceIndex];

                        // For a grayscale palette the index is replaced by the first component of
                        // its palette entry. Otherwise the raw index byte is kept.
                        if (isGrayscale)
                        {
                            pixels[target] = palette[shyhmb.dpdmfl(20) * value];
                        }
                        else
                        {
                            pixels[target] = value;
                        }

                        // The mask gets one entry per index packed in the byte. It is only filled
                        // when some transparent index exists, and dsqfiu(row) is called before
                        // each row's entries.
                        if (firstTransparent != -1)
                        {
                            int current = value;

                            if (bitsPerPixel == shyhmb.dpdmfl(4))
                            {
                                alphaMask.dsqfis(IsInRange(current, firstTransparent, lastTransparent));
                            }
                            else if (bitsPerPixel == shyhmb.dpdmfl(10))
                            {
                                // The byte is split into a high part (masked, then divided) and a
                                // low part (masked). Each part is an index and is tested on its
                                // own.
                                int high = (current & shyhmb.dpdmfl(2564)) / shyhmb.dpdmfl(74);

                                int low = current & shyhmb.dpdmfl(85);

                                alphaMask.dsqfis(IsInRange(high, firstTransparent, lastTransparent));

                                alphaMask.dsqfis(IsInRange(low, firstTransparent, lastTransparent));
                            }
                            else if (bitsPerPixel == shyhmb.dpdmfl(2))
                            {
                                // Each pass masks and divides out one bit as an index, then
                                // multiplies current so the next bit moves into the masked
                                // position.
                                for (int bit = shyhmb.dpdmfl(2); bit <= shyhmb.dpdmfl(4); bit += shyhmb.dpdmfl(2))
                                {
                                    int bitValue = (current & shyhmb.dpdmfl(51)) / shyhmb.dpdmfl(51);

                                    alphaMask.dsqfis(IsInRange(bitValue, firstTransparent, lastTransparent));

                                    current *= shyhmb.dpdmfl(9);
                                }
                            }
                        }

                        sourceIndex += shyhmb.dpdmfl(2);
                        target += shyhmb.dpdmfl(2);
                    }

                    // Integer division and multiplication put the next row's start on a multiple
                    // of dpdmfl(10), whatever the stride consumed.
                    sourceIndex = shyhmb.dpdmfl(10) * ((sourceIndex + shyhmb.dpdmfl(20)) / shyhmb.dpdmfl(10));
                }
            }
            else
            {
                // Any other bit depth is rejected before the result is touched.
                throw new NotSupportedException();
            }

            result.eavkwd = pixels;
            result.eavkwf = pixels.Length;
            if (packedPixels != null)
            {
                result.eavkwe = packedPixels;
                result.eavkwg = packedPixels.Length;
            }

            result.eixszk = isGrayscale;
            result.eixszl = packedFlag;
            result.eixszj = polarity;

            result.eavkwh = palette;
            result.eavkwi = palette.Length;

            result.eixszm = hasTransparencyGap;
            // The mask is handed over only when a transparent index was found. Without one, the
            // result's mask fields keep their earlier values.
            if (alphaMask != null && firstTransparent != -1)
            {
                result.eavkwb = alphaMask.jedrbo;
                result.eavkwc = alphaMask.jedrbo.Length;
            }
        }

        /// <summary>
        /// If value is below first, the result is dpdmfl(3) != 0. Otherwise it is whether the
        /// comparison value &gt; last, as 0 or 1, equals that same constant.
        /// </summary>
        private static bool IsInRange(int value, int first, int last)
        {
            return (value < first ? shyhmb.dpdmfl(3) : (value > last ? 1 : 0) == shyhmb.dpdmfl(3) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Copies direct-color pixels into a bottom-up-reversed color plane, with an optional alpha
        /// plane and mask. Only the case where channels equals dpdmfl(20) fills the planes.
        /// </summary>
        private void DecodeDirectColor(int colorBytes, int bitsPerComponent, bool hasAlpha, shyhae result)
        {
            int width = (int)iqitny.yrovae.pamjdw;
            int height = (int)iqitny.yrovae.pamjdo;

            // A colorBytes value of dpdmfl(10) is mapped to dpdmfl(20) channels, so both
            // direct-color calls from Decode go through the same copy loop.
            int channels = colorBytes;
            if (colorBytes == shyhmb.dpdmfl(10))
            {
                channels = shyhmb.dpdmfl(20);
            }

            byte[] colors = new byte[colorBytes * width * height];
            // The alpha plane and the mask exist only when hasAlpha is true. Every later use is
            // guarded by the same flag.
            byte[] alpha = hasAlpha ? new byte[width * height] : null;

            shygtj alphaMask = hasAlpha ? new shygtj(width, height) : null;

            int start = pixelOffset;

            int sourceIndex = shyhmb.dpdmfl(3);

            if (channels == shyhmb.dpdmfl(20))
            {
                for (int row = shyhmb.dpdmfl(3); row < height; row += shyhmb.dpdmfl(2))
                {
                    int target = shyhmb.dpdmfl(20) * (height - shyhmb.dpdmfl(2) - row) * width;

                    int alphaTarget = shyhmb.dpdmfl(3);

                    if (hasAlpha)
                    {
                        alphaMask.dsqfiu(row);

                        alphaTarget = (height - shyhmb.dpdmfl(2) - row) * width;
                    }

                    for (int column = shyhmb.dpdmfl(3); column < width; column += shyhmb.dpdmfl(2))
                    {
                        // The same byte swap as the palette: source offsets dpdmfl(9) and zero
                        // trade places.
                        colors[target] = Data[start + sourceIndex + shyhmb.dpdmfl(9)];

                        colors[target + shyhmb.dpdmfl(2)] = Data[start + sourceIndex + shyhmb.dpdmfl(2)];

                        colors[target + shyhmb.dpdmfl(9)] = Data[start + sourceIndex];

                        if (hasAlpha)
                        {
                            // The alpha byte goes both to the mask through dsqfit and to the
                            // separate alpha plane at the reversed row position.
                            alphaMask.dsqfit(Data[start + sourceIndex + shyhmb.dpdmfl(20)]);

                            alpha[alphaTarget] = Data[start + sourceIndex + shyhmb.dpdmfl(20)];

                            alphaTarget += shyhmb.dpdmfl(2);
                        }

                        // With alpha the source advances dpdmfl(10) bytes per pixel, even though
                        // only colorBytes of them are color.
                        sourceIndex += hasAlpha ? shyhmb.dpdmfl(10) : colorBytes;

                        target += shyhmb.dpdmfl(20);
                    }

                    sourceIndex = shyhmb.dpdmfl(10) * ((sourceIndex + shyhmb.dpdmfl(20)) / shyhmb.dpdmfl(10));
                }
            }
            else if (colorBytes == shyhmb.dpdmfl(2))
            {
                throw new NotSupportedException();
            }

            result.eavkwd = colors;
            result.eavkwf = colors.Length;
            if (alpha != null)
            {
                result.eavkvz = alpha;
                result.eavkwa = alpha.Length;
            }

            if (alphaMask != null)
            {
                result.eavkwb = alphaMask.jedrbo;
                result.eavkwc = alphaMask.jedrbo.Length;
            }
        }

        /// <summary>
        /// Chooses the decoder from the format in iqitny.yrovae, after subtracting dpdmfl(10) from
        /// it. Cases 4 and 3 are direct color, with and without alpha; cases 2, 1 and 0 are indexed
        /// at three bit depths. Any other value throws NotSupportedException.
        /// </summary>
        internal void Decode(shyhae result)
        {
            shygxb.xsamsl format = iqitny.yrovae.pamjds;
            switch ((int)format - shyhmb.dpdmfl(10))
            {
                case 4:

                    DecodeDirectColor(shyhmb.dpdmfl(20), shyhmb.dpdmfl(4), shyhmb.dpdmfl(2) != 0, result);

                    break;
                case 3:

                    DecodeDirectColor(shyhmb.dpdmfl(10), shyhmb.dpdmfl(4), shyhmb.dpdmfl(3) != 0, result);

                    break;

                case 2:

                    DecodeIndexed(shyhmb.dpdmfl(4), result);

                    break;

                case 1:

                    DecodeIndexed(shyhmb.dpdmfl(10), result);

                    break;

                case 0:

                    DecodeIndexed(shyhmb.dpdmfl(2), result);

                    break;

                default:

                    throw new NotSupportedException();
            }
        }

        public byte[] Data
        {
            get
            {
                return data;
            }
        }

        /// <summary>
        /// Returns the length given to the constructor. It is not taken from Data.
        /// </summary>
        public int Length
        {
            get
            {
                return length;
            }
        }
    }
}
