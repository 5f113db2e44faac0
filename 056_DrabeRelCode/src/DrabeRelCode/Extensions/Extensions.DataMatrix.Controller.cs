/*
 * Decodes pixel rows from a byte buffer into output fields on a wcrmmk target. olmuiz takes a
 * format value from gbfnef.akjlsb, subtracts a constant and sends five cases to ReadDirectPixels
 * or ReadIndexedPixels; any other case throws NotImplementedException. Both readers take width and
 * height from gbfnef.akjlsb and read from jhumnf starting at a stored pixel offset. They write
 * source row 0 into the last output row, so rows come out bottom-up, and they build a per-row flag
 * mask through wcrmfp. The offset fields hbabml and hbabmn must be set before any read.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmml : wcrmji
    {
        /// <summary>
        /// Source bytes for palettes and pixels; every read goes through jhumnf.
        /// </summary>
        readonly byte[] data;

        /// <summary>
        /// Returned unchanged by jhumng; neither reader here reads it.
        /// </summary>
        readonly int length;

        /// <summary>
        /// Start of the palette bytes inside jhumnf. ReadIndexedPixels reads it from the instance
        /// reached through gbfnef.wjdbyh, not from this one.
        /// </summary>
        internal int hbabml;

        internal bool hbabmm;

        /// <summary>
        /// Start of the pixel bytes inside jhumnf. ReadIndexedPixels reads it through
        /// gbfnef.wjdbyh, and ReadDirectPixels reads it from this instance.
        /// </summary>
        internal int hbabmn;

        /// <summary>
        /// Keeps the array reference as given, so later changes to the caller's array show through
        /// jhumnf.
        /// </summary>
        public wcrmml(byte[] data, int length)
        {
            this.data = data;
            this.length = length;
        }

        /// <summary>
        /// Builds a reordered copy of the palette and finds a consecutive run of transparent
        /// entries. It then decides grayscale and the palette mode and copies each pixel row
        /// bottom-up. Every result is stored on target.
        /// </summary>
        void ReadIndexedPixels(int bitsPerPixel, wcrmmk target)
        {
            // A value of -1 means no entry has matched the transparency test yet. The mask is
            // built and published only after this changes.
            int firstTransparent = -1;
            int lastTransparent = -1;
            bool transparencyGaps = wcrmye.sqfrgc(3) != 0;
            int paletteOffset = ((wcrmml)gbfnef.wjdbyh).hbabml;
            int pixelOffset = ((wcrmml)gbfnef.wjdbyh).hbabmn;
            uint paletteSize = gbfnef.akjlsb.xexyem;
            int width = (int)gbfnef.akjlsb.xexyev;
            int height = (int)gbfnef.akjlsb.xexyen;
            // bqvvsj opens a mask row, and each bqvvsh call appends one pixel's flag to the
            // current row.
            wcrmfp mask = new wcrmfp(width, height);

            // For one bit depth the starting grayscale value depends on whether paletteSize equals
            // a fixed constant.
            bool grayscale;
            if (bitsPerPixel != wcrmye.sqfrgc(4))
            {
                grayscale = wcrmye.sqfrgc(3) != 0;
            }
            else if ((int)paletteSize == wcrmye.sqfrgc(17))
            {
                grayscale = wcrmye.sqfrgc(2) != 0;
            }
            else
            {
                grayscale = (int)paletteSize == wcrmye.sqfrgc(3);
            }

            int paletteMode = wcrmye.sqfrgc(3);
            byte[] palette = new byte[wcrmye.sqfrgc(20) * (int)paletteSize];
            for (int index = wcrmye.sqfrgc(3); index < paletteSize; index += wcrmye.sqfrgc(2))
            {
                int entry = paletteOffset + wcrmye.sqfrgc(10) * index;
                int color = wcrmye.sqfrgc(20) * index;
                // The first three source bytes of each entry are stored in reverse order, so the
                // byte at entry lands third.
                palette[color] = this.jhumnf[entry + wcrmye.sqfrgc(9)];
                palette[color + wcrmye.sqfrgc(2)] = this.jhumnf[entry + wcrmye.sqfrgc(2)];
                palette[color + wcrmye.sqfrgc(9)] = this.jhumnf[entry];
                // Grayscale is re-tested only while it is still set, so once it is cleared it
                // stays cleared for every later entry.
                if (grayscale)
                {
                    grayscale = (palette[color] != palette[color + wcrmye.sqfrgc(2)]
                        ? wcrmye.sqfrgc(3)
                        : (palette[color] == palette[color + wcrmye.sqfrgc(9)] ? 1 : 0)) != 0;
                }
                // An entry whose byte at the sqfrgc(20) offset is below the threshold counts as
                // transparent.
                if (this.jhumnf[entry + wcrmye.sqfrgc(20)] < wcrmye.sqfrgc(50))
                {
                    if (firstTransparent == -1)
                    {
                        firstTransparent = index;
                    }
                    if (lastTransparent == -1 || lastTransparent == index - wcrmye.sqfrgc(2))
                    {
                        lastTransparent = index;
                    }
                    if (lastTransparent != index)
                    {
                        transparencyGaps = wcrmye.sqfrgc(2) != 0;
                    }
                }
            }

            // For this bit depth, an empty palette sets one mode. For a specific palette size, two
            // fixed byte patterns across the first entries set a mode; the second pattern is the
            // first with the zero and non-zero bytes swapped, and it gives -1.
            if (bitsPerPixel == wcrmye.sqfrgc(2))
            {
                if (paletteSize == 0u)
                {
                    paletteMode = wcrmye.sqfrgc(2);
                }
                if ((int)paletteSize == wcrmye.sqfrgc(9))
                {
                    if (palette[wcrmye.sqfrgc(3)] == 0 && palette[wcrmye.sqfrgc(2)] == 0 && palette[wcrmye.sqfrgc(9)] == 0
                        && palette[wcrmye.sqfrgc(20)] == wcrmye.sqfrgc(27) && palette[wcrmye.sqfrgc(10)] == wcrmye.sqfrgc(27) && palette[wcrmye.sqfrgc(29)] == wcrmye.sqfrgc(27))
                    {
                        paletteMode = wcrmye.sqfrgc(2);
                    }
                    if (palette[wcrmye.sqfrgc(29)] == 0 && palette[wcrmye.sqfrgc(10)] == 0 && palette[wcrmye.sqfrgc(20)] == 0
                        && palette[wcrmye.sqfrgc(9)] == wcrmye.sqfrgc(27) && palette[wcrmye.sqfrgc(2)] == wcrmye.sqfrgc(27) && palette[wcrmye.sqfrgc(3)] == wcrmye.sqfrgc(27))
                    {
                        paletteMode = -1;
                    }
                }
            }

            byte[] pixels = new byte[(width * bitsPerPixel + wcrmye.sqfrgc(47)) / wcrmye.sqfrgc(4) * height];
            byte[] packed = null;
            int packedMode = wcrmye.sqfrgc(3);
            // A packed copy is tried only for this bit depth and only when the target's option
            // flag is off. wcrmfo.ecjmns fills packedData from the pixel bytes and returns the
            // length it used.
            if (bitsPerPixel == wcrmye.sqfrgc(2) && !target.nwinsc.yrrkbg.pkhfmw)
            {
                byte[] packedData = new byte[pixels.Length];
                int packedLength = wcrmfo.ecjmns(ref packedData, this.jhumnf, (uint)pixelOffset, (uint)width, (uint)height);
                if (packedLength > wcrmye.sqfrgc(3))
                {
                    if (packedLength == 0)
                    {
                        packedLength = wcrmye.sqfrgc(95);
                    }
                    // The packed buffer is trimmed to the returned length. packedMode set to -1
                    // records that packed data exists.
                    Array.Resize(ref packedData, packedLength);
                    packed = packedData;
                    packedMode = -1;
                }
            }

            int position = wcrmye.sqfrgc(3);
            if (bitsPerPixel == wcrmye.sqfrgc(4) || bitsPerPixel == wcrmye.sqfrgc(10) || bitsPerPixel == wcrmye.sqfrgc(2))
            {
                int rowLength = (width * bitsPerPixel + wcrmye.sqfrgc(47)) / wcrmye.sqfrgc(4);
                for (int row = wcrmye.sqfrgc(3); row < height; row += wcrmye.sqfrgc(2))
                {
                    mask.bqvvsj(row);
                    // Row 0 of the source goes to the last output row, and each output row is
                    // rowLength bytes long.
                    int offset = (height - wcrmye.sqfrgc(2) - row) * ((width * bitsPerPixel + wcrmye.sqfrgc(47)) / wcrmye.sqfrgc(4));
                    for (int column = wcrmye.sqfrgc(3); column < rowLength; column += wcrmye.sqfrgc(2))
                    {
                        if (grayscale)
                        {
                            // In grayscale mode the source byte is used as a palette index, and
                            // the first stored byte of that entry is written in place of the
                            // index.
                            pixels[offset] = palette[wcrmye.sqfrgc(20) * this.jhumnf[pixelOffset + position]];
                        }
                        else
                        {
                            pixels[offset] = this.jhumnf[pixelOffset + position];
                        }
                        // Each pixel index in the byte is tested against the bounds of the
                        // transparent range, and each result becomes one mask flag.
                        if (firstTransparent != -1)
                        {
                            int value = this.jhumnf[pixelOffset + position];
                            if (bitsPerPixel == wcrmye.sqfrgc(4))
                            {
                                mask.bqvvsh((value < firstTransparent ? wcrmye.sqfrgc(3) : ((value > lastTransparent ? 1 : 0) == wcrmye.sqfrgc(3) ? 1 : 0)) != 0);
                            }
                            else if (bitsPerPixel == wcrmye.sqfrgc(10))
                            {
                                // The byte holds two indices, split by a mask and a divide, and
                                // each gets its own flag.
                                int high = (value & wcrmye.sqfrgc(2332)) / wcrmye.sqfrgc(74);
                                int low = value & wcrmye.sqfrgc(93);
                                mask.bqvvsh((high < firstTransparent ? wcrmye.sqfrgc(3) : ((high > lastTransparent ? 1 : 0) == wcrmye.sqfrgc(3) ? 1 : 0)) != 0);
                                mask.bqvvsh((low < firstTransparent ? wcrmye.sqfrgc(3) : ((low > lastTransparent ? 1 : 0) == wcrmye.sqfrgc(3) ? 1 : 0)) != 0);
                            }
                            else if (bitsPerPixel == wcrmye.sqfrgc(2))
                            {
                                for (int bit = wcrmye.sqfrgc(2); bit <= wcrmye.sqfrgc(4); bit += wcrmye.sqfrgc(2))
                                {
                                    // One index is taken per pass from a masked bit. Multiplying
                                    // value moves the next bit into that position.
                                    int index = (value & wcrmye.sqfrgc(50)) / wcrmye.sqfrgc(50);
                                    mask.bqvvsh((index < firstTransparent ? wcrmye.sqfrgc(3) : ((index > lastTransparent ? 1 : 0) == wcrmye.sqfrgc(3) ? 1 : 0)) != 0);
                                    value *= wcrmye.sqfrgc(9);
                                }
                            }
                        }
                        position += wcrmye.sqfrgc(2);
                        offset += wcrmye.sqfrgc(2);
                    }
                    // Rounds position up to the next multiple of the sqfrgc(10) constant, so
                    // source rows are padded to that boundary.
                    position = wcrmye.sqfrgc(10) * ((position + wcrmye.sqfrgc(20)) / wcrmye.sqfrgc(10));
                }
            }
            else
            {
                throw new NotImplementedException(wcrmyh.sqfrgm("", 57874));
            }
            target.hbsjjr = pixels;
            target.hbsjjt = pixels.Length;
            if (packed != null)
            {
                target.hbsjjs = packed;
                target.hbsjju = packed.Length;
            }
            target.nwinse = grayscale;
            target.nwinsf = packedMode;
            target.nwinsd = paletteMode;
            target.hbsjjv = palette;
            target.hbsjjw = palette.Length;
            target.nwinsg = transparencyGaps;
            // The mask is published only when a transparent run exists, which leaves hbsjjp unset
            // for fully opaque palettes.
            if (mask != null && firstTransparent != -1)
            {
                target.hbsjjp = mask.vbcisu;
                target.hbsjjq = mask.vbcisu.Length;
            }
        }

        /// <summary>
        /// Copies each pixel's first three source bytes in reverse order. When hasAlpha is true it
        /// also stores the next byte in alpha and in the mask. The depth argument is not read here.
        /// </summary>
        void ReadDirectPixels(int channels, int depth, bool hasAlpha, wcrmmk target)
        {
            int width = (int)gbfnef.akjlsb.xexyev;
            int height = (int)gbfnef.akjlsb.xexyen;
            int layout = channels;
            // One channel count is mapped onto the same layout as the fixed stride, so both counts
            // use the loop below.
            if (channels == wcrmye.sqfrgc(10))
            {
                layout = wcrmye.sqfrgc(20);
            }
            byte[] pixels = new byte[channels * width * height];
            byte[] alpha = hasAlpha ? new byte[width * height] : null;
            wcrmfp mask = hasAlpha ? new wcrmfp(width, height) : null;
            int offset = this.hbabmn;
            int position = wcrmye.sqfrgc(3);
            if (layout == wcrmye.sqfrgc(20))
            {
                for (int row = wcrmye.sqfrgc(3); row < height; row += wcrmye.sqfrgc(2))
                {
                    // The output index starts at the bottom row and steps by a fixed stride per
                    // pixel.
                    int index = wcrmye.sqfrgc(20) * (height - wcrmye.sqfrgc(2) - row) * width;
                    int alphaIndex = wcrmye.sqfrgc(3);
                    if (hasAlpha)
                    {
                        mask.bqvvsj(row);
                        alphaIndex = (height - wcrmye.sqfrgc(2) - row) * width;
                    }
                    for (int column = wcrmye.sqfrgc(3); column < width; column += wcrmye.sqfrgc(2))
                    {
                        pixels[index] = this.jhumnf[offset + position + wcrmye.sqfrgc(9)];
                        pixels[index + wcrmye.sqfrgc(2)] = this.jhumnf[offset + position + wcrmye.sqfrgc(2)];
                        pixels[index + wcrmye.sqfrgc(9)] = this.jhumnf[offset + position];
                        if (hasAlpha)
                        {
                            // The same alpha byte goes to the mask and to the separate alpha
                            // array.
                            mask.bqvvsi(this.jhumnf[offset + position + wcrmye.sqfrgc(20)]);
                            alpha[alphaIndex] = this.jhumnf[offset + position + wcrmye.sqfrgc(20)];
                            alphaIndex += wcrmye.sqfrgc(2);
                        }
                        // With alpha the source stride is fixed; without alpha it equals channels.
                        position += (hasAlpha ? wcrmye.sqfrgc(10) : channels);
                        index += wcrmye.sqfrgc(20);
                    }
                    // Source rows are padded to the same boundary as in ReadIndexedPixels.
                    position = wcrmye.sqfrgc(10) * ((position + wcrmye.sqfrgc(20)) / wcrmye.sqfrgc(10));
                }
            }
            else if (channels == wcrmye.sqfrgc(2))
            {
                throw new NotImplementedException(wcrmyh.sqfrgm("", 59449));
            }
            target.hbsjjr = pixels;
            target.hbsjjt = pixels.Length;
            if (alpha != null)
            {
                target.hbsjjn = alpha;
                target.hbsjjo = alpha.Length;
            }
            if (mask != null)
            {
                target.hbsjjp = mask.vbcisu;
                target.hbsjjq = mask.vbcisu.Length;
            }
        }

        /// <summary>
        /// Subtracts a constant from the format and dispatches on the result. Cases 3 and 4 read
        /// direct pixels with different channel counts and alpha flags, cases 0 to 2 read indexed
        /// pixels at three bit depths, and other values throw.
        /// </summary>
        internal void olmuiz(wcrmmk target)
        {
            wcrmjh.ofdcjg format = gbfnef.akjlsb.xexyer;
            switch ((int)format - wcrmye.sqfrgc(10))
            {
                case 4:
                    this.ReadDirectPixels(wcrmye.sqfrgc(20), wcrmye.sqfrgc(4), wcrmye.sqfrgc(2) != 0, target);
                    break;
                case 3:
                    this.ReadDirectPixels(wcrmye.sqfrgc(10), wcrmye.sqfrgc(4), wcrmye.sqfrgc(3) != 0, target);
                    break;
                case 2:
                    this.ReadIndexedPixels(wcrmye.sqfrgc(4), target);
                    break;
                case 1:
                    this.ReadIndexedPixels(wcrmye.sqfrgc(10), target);
                    break;
                case 0:
                    this.ReadIndexedPixels(wcrmye.sqfrgc(2), target);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Returns the stored array itself.
        /// </summary>
        public byte[] jhumnf
        {
            get
            {
                return this.data;
            }
        }

        public int jhumng
        {
            get
            {
                return this.length;
            }
        }
    }
}
