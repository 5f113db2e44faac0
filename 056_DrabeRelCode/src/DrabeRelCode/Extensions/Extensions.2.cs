/*
 * Parses a row-aligned raster image from a byte buffer held by a reader, and decodes its pixels on
 * demand. kytdiu.xwugnw checks a file header and an info header, then records offsets, size,
 * resolution, row order and a pixel format into a kytdiv image and its kytdix info. It returns
 * null on any rejection or exception. Later, kytdiv.svtexh creates a kytdiw result and passes it
 * to kytdix.ajnbxr, which picks an indexed or a direct reader by the stored format. Those readers
 * copy rows out of the shared buffer and fill the result with pixels, palette, alpha, a
 * transparency mask and optional compressed data, relying on the offsets and row-order flag the
 * header parse stored.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary />
    internal sealed class kytdiu : kytdjc, kytdfq
    {
        /// <summary />
        private bool TryReadFileHeader(kytdfr reader, out int dataOffset)
        {
            // dataOffset gets a value first so the out parameter is assigned on every early
            // return.
            dataOffset = kytdkl.bpqynq(3);
            // A small field at the start of the buffer must equal an expected constant; a mismatch
            // rejects the input before anything else is read.
            if (reader.sqnaml(kytdkl.bpqynq(3), kytdkl.bpqynq(2) != 0) != kytdkl.bpqynq(4136))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            // A size read from the header is compared with tmrlcs, which the later bounds checks
            // treat as the end of the buffer; a smaller size rejects the input.
            if ((int)reader.sqnamk(kytdkl.bpqynq(9), kytdkl.bpqynq(3) != 0) < reader.tmrlcs)
            {
                return kytdkl.bpqynq(3) != 0;
            }

            // Offset of the pixel data; TryReadInfoHeader checks it against the buffer end and
            // stores it in jjysaq.
            dataOffset = (int)reader.sqnamk(kytdkl.bpqynq(15), kytdkl.bpqynq(3) != 0);
            // Moves the reader position past the file header, so the info header is read from
            // there and the palette position is computed from it.
            reader.tmrlcq += kytdkl.bpqynq(157);
            return kytdkl.bpqynq(2) != 0;
        }

        /// <summary />
        private bool TryReadInfoHeader(kytdfr reader, kytdfs image, int dataOffset)
        {
            // Only three header sizes are accepted, because the palette is taken to start right
            // after the header and headerSize locates it.
            var headerSize = (int)reader.sqnamk(kytdkl.bpqynq(3), kytdkl.bpqynq(3) != 0);
            if (headerSize != kytdkl.bpqynq(31) &&
                headerSize != kytdkl.bpqynq(251) &&
                headerSize != kytdkl.bpqynq(185))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            var width = reader.sqnamk(kytdkl.bpqynq(10), kytdkl.bpqynq(3) != 0);
            var height = (int)reader.sqnamk(kytdkl.bpqynq(4), kytdkl.bpqynq(3) != 0);
            int planes = reader.sqnaml(kytdkl.bpqynq(81), kytdkl.bpqynq(3) != 0);
            int bitsPerPixel = reader.sqnaml(kytdkl.bpqynq(157), kytdkl.bpqynq(3) != 0);
            var compression = (int)reader.sqnamk(kytdkl.bpqynq(66), kytdkl.bpqynq(3) != 0);
            var imageSize = (int)reader.sqnamk(kytdkl.bpqynq(41), kytdkl.bpqynq(3) != 0);
            var horizontalResolution = (int)reader.sqnamk(kytdkl.bpqynq(129), kytdkl.bpqynq(3) != 0);
            var verticalResolution = (int)reader.sqnamk(kytdkl.bpqynq(125), kytdkl.bpqynq(3) != 0);
            var colorsUsed = reader.sqnamk(kytdkl.bpqynq(57), kytdkl.bpqynq(3) != 0);
            reader.sqnamk(kytdkl.bpqynq(52), kytdkl.bpqynq(3) != 0);

            // An imageSize of zero skips this check; the row-size check below still bounds the
            // pixel data.
            if (imageSize != 0 && imageSize + dataOffset > reader.tmrlcs)
            {
                return kytdkl.bpqynq(3) != 0;
            }

            var info = (kytdix)image.alokqb;
            // Only compression 0 and one other value pass; compression 0 also selects a different
            // format for one bit depth below.
            if (compression != 0 && compression != kytdkl.bpqynq(20))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            // The palette starts right after the info header, at the current position plus
            // headerSize, computed in long.
            var paletteOffset = (long)reader.tmrlcq + headerSize;
            // Rounds each row's bit count up to a multiple of 32 bits, then converts it to bytes;
            // e.g. width 10 at 24 bits gives (240 + 31) / 32 = 8, times 4 = 32 bytes.
            var rowSize = ((long)width * bitsPerPixel + 31) / 32 * 4;
            // The bounds are computed in long so large widths, heights or color counts cannot
            // wrap. The palette needs 4 bytes per color, so 256 colors need 1024 bytes after
            // paletteOffset, and every row of the absolute height must fit between dataOffset and
            // the buffer end.
            if (dataOffset < 0 ||
                paletteOffset > reader.tmrlcs ||
                (long)colorsUsed * 4 > reader.tmrlcs - paletteOffset ||
                rowSize * Math.Abs((long)height) > reader.tmrlcs - (long)dataOffset)
            {
                return kytdkl.bpqynq(3) != 0;
            }

            // Offsets are stored only after validation, so the pixel readers index the buffer with
            // them without checking again.
            info.jjysaq = dataOffset;
            info.jjysao = reader.tmrlcq + headerSize;
            image.xnvwjk.jegtmu = width;
            // The absolute height is stored; its sign is kept separately in jjysap below.
            image.xnvwjk.jegtmm = (uint)Math.Abs(height);
            image.xnvwjk.jegtmp = horizontalResolution;
            image.xnvwjk.jegtmt = verticalResolution;
            // jjysap sets the row order in both pixel readers: when it is set, source row n goes
            // to output row n, otherwise rows are written from the last output row upward.
            info.jjysap = height < kytdkl.bpqynq(3);

            // Each planes and bitsPerPixel pair maps to one format value that ajnbxr dispatches on
            // later; the three indexed depths also record colorsUsed as the palette size.
            if (planes == kytdkl.bpqynq(2) && bitsPerPixel == kytdkl.bpqynq(129))
            {
                image.xnvwjk.jegtmq = (kytdft.wfrkhz)kytdkl.bpqynq(48);
                return kytdkl.bpqynq(2) != 0;
            }

            if (planes == kytdkl.bpqynq(2) && bitsPerPixel == kytdkl.bpqynq(57))
            {
                image.xnvwjk.jegtmq = (kytdft.wfrkhz)(compression == 0 ? kytdkl.bpqynq(48) : kytdkl.bpqynq(4));
                return kytdkl.bpqynq(2) != 0;
            }

            if (planes == kytdkl.bpqynq(2) && bitsPerPixel == kytdkl.bpqynq(4))
            {
                image.xnvwjk.jegtmq = (kytdft.wfrkhz)kytdkl.bpqynq(99);
                image.xnvwjk.jegtml = colorsUsed;
                return kytdkl.bpqynq(2) != 0;
            }

            if (planes == kytdkl.bpqynq(2) && bitsPerPixel == kytdkl.bpqynq(10))
            {
                image.xnvwjk.jegtmq = (kytdft.wfrkhz)kytdkl.bpqynq(29);
                image.xnvwjk.jegtml = colorsUsed;
                return kytdkl.bpqynq(2) != 0;
            }

            // Any other combination is rejected; the last accepted pair falls through to the
            // format set below.
            if (planes != kytdkl.bpqynq(2) || bitsPerPixel != kytdkl.bpqynq(2))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            image.xnvwjk.jegtmq = (kytdft.wfrkhz)kytdkl.bpqynq(10);
            image.xnvwjk.jegtml = colorsUsed;
            return kytdkl.bpqynq(2) != 0;
        }

        /// <summary />
        public kytdfs xwugnw(kytdfr reader, kytcwy options)
        {
            try
            {
                // Resets the reader position so the headers are read from the start of the buffer
                // even if the reader was used before.
                reader.tmrlcq = kytdkl.bpqynq(3);
                int dataOffset;
                if (!TryReadFileHeader(reader, out dataOffset))
                {
                    return null;
                }

                // The info object receives the reader's buffer and length, so pixel decoding later
                // reads from that same array.
                var info = new kytdix(reader.tmrlcr, reader.tmrlcs);
                kytdfs image = new kytdiv(this, info, options);
                // When the info header is rejected, the partly filled image is dropped and null is
                // returned.
                if (TryReadInfoHeader(reader, image, dataOffset))
                {
                    return image;
                }
            }
            catch (Exception)
            {
            }

            // Any exception thrown while parsing is swallowed, so callers get either a parsed
            // image or null.
            return null;
        }

        /// <summary />
        public kytdfv xwugnx(kytdfu frame)
        {
            // This codec cannot produce encoded output from a frame.
            throw new NotSupportedException();
        }

        /// <summary />
        public kytdiu()
        {
        }
    }

    /// <summary />
    internal sealed class kytdiv : kytdfs
    {
        /// <summary />
        public kytdiv(kytdfq codec, kytdix info, kytcwy options) : base(codec, info, options)
        {
        }

        /// <summary />
        internal override kytdfv svtexh()
        {
            // Casts the attached info back to kytdix to reach the offsets and flags recorded
            // during parsing.
            var info = (kytdix)alokqb;
            // The result is built with alokqa as its options value, which ReadIndexedPixels
            // consults to decide whether to attempt compression.
            var result = new kytdiw(alokqa);
            // Decoding fills the result in place and can throw NotSupportedException for formats
            // or depths the readers reject.
            info.ajnbxr(result);
            return result;
        }
    }

    /// <summary />
    internal sealed class kytdiw : kytdfv
    {
        /// <summary>
        /// Each buffer below has a length field, which the readers set to that array's Length when
        /// they fill it.
        /// </summary>
        private byte[] alphaValues;

        private int alphaLength;

        private byte[] transparencyMask;

        private int transparencyMaskLength;

        private byte[] pixelData;

        /// <summary>
        /// Stays null unless ReadIndexedPixels produced compressed output.
        /// </summary>
        private byte[] compressedData;

        private int pixelDataLength;

        private int compressedDataLength;

        private byte[] palette;

        private int paletteLength;

        /// <summary />
        internal readonly kytcwy nyedts;

        /// <summary />
        private kytdiw()
        {
        }

        /// <summary />
        internal kytdiw(kytcwy options)
        {
            // ReadIndexedPixels reads a flag from these options to decide whether compressed data
            // is attempted.
            this.nyedts = options;
        }

        /// <summary />
        public int nyedtt;

        /// <summary />
        public bool nyedtu;

        /// <summary />
        public int nyedtv;

        /// <summary />
        public bool nyedtw;

        /// <summary />
        public byte[] vwwoyo
        {
            get
            {
                return alphaValues;
            }

            internal set
            {
                alphaValues = value;
            }
        }

        /// <summary />
        public int vwwoyp
        {
            get
            {
                return alphaLength;
            }

            internal set
            {
                alphaLength = value;
            }
        }

        /// <summary />
        public byte[] vwwoyq
        {
            get
            {
                return transparencyMask;
            }

            internal set
            {
                transparencyMask = value;
            }
        }

        /// <summary />
        public int vwwoyr
        {
            get
            {
                return transparencyMaskLength;
            }

            internal set
            {
                transparencyMaskLength = value;
            }
        }

        /// <summary />
        public byte[] vwwoys
        {
            get
            {
                return pixelData;
            }

            internal set
            {
                pixelData = value;
            }
        }

        /// <summary />
        public byte[] vwwoyt
        {
            get
            {
                return compressedData;
            }

            internal set
            {
                compressedData = value;
            }
        }

        /// <summary />
        public int vwwoyu
        {
            get
            {
                return pixelDataLength;
            }

            internal set
            {
                pixelDataLength = value;
            }
        }

        /// <summary />
        public int vwwoyv
        {
            get
            {
                return compressedDataLength;
            }

            internal set
            {
                compressedDataLength = value;
            }
        }

        /// <summary />
        public byte[] vwwoyw
        {
            get
            {
                return palette;
            }

            // Unlike the other buffers, the palette and its length have public setters.
            set
            {
                palette = value;
            }
        }

        /// <summary />
        public int vwwoyx
        {
            get
            {
                return paletteLength;
            }

            set
            {
                paletteLength = value;
            }
        }
    }

    /// <summary />
    internal sealed class kytdix : kytdfu
    {
        /// <summary />
        private readonly byte[] data;

        /// <summary />
        private readonly int dataLength;

        /// <summary />
        internal int jjysao;

        /// <summary />
        internal bool jjysap;

        /// <summary />
        internal int jjysaq;

        /// <summary />
        public kytdix(byte[] data, int length)
        {
            // The buffer is kept as given; readers index it through uoxhol using offsets validated
            // in TryReadInfoHeader.
            this.data = data;
            dataLength = length;
        }

        /// <summary />
        private static bool IsInTransparentRange(int index, int first, int last)
        {
            // Below first, the result is the truth of a looked-up constant; otherwise it is
            // whether the "index above last" flag equals that same constant, so the answer depends
            // on where index falls relative to the first..last run.
            return (index < first
                ? kytdkl.bpqynq(3)
                : ((index > last ? 1 : 0) == kytdkl.bpqynq(3) ? 1 : 0)) != 0;
        }

        /// <summary />
        private void ReadIndexedPixels(int bitsPerPixel, kytdiw result)
        {
            // -1 means no transparent palette entry has been seen yet; if none is found, the
            // transparency checks below and the mask output are skipped.
            var lastTransparent = -1;
            var scatteredTransparency = kytdkl.bpqynq(3) != 0;
            // Offsets, color count and size come from the image's info through fxubab, as stored
            // by TryReadInfoHeader.
            var paletteOffset = ((kytdix)fxubab.alokqb).jjysao;
            var pixelOffset = ((kytdix)fxubab.alokqb).jjysaq;
            var colorCount = fxubab.xnvwjk.jegtml;
            var width = (int)fxubab.xnvwjk.jegtmu;
            var height = (int)fxubab.xnvwjk.jegtmm;
            // Collects per-pixel transparency flags row by row; jrunmm starts each row.
            var transparency = new kytdcb(width, height);
            var firstTransparent = -1;

            bool grayscale;
            // Grayscale is considered only for one bit depth and then depends on the color count;
            // the palette loop below can still clear it.
            if (bitsPerPixel != kytdkl.bpqynq(4))
            {
                grayscale = kytdkl.bpqynq(3) != 0;
            }
            else if ((int)colorCount == kytdkl.bpqynq(17))
            {
                grayscale = kytdkl.bpqynq(2) != 0;
            }
            else
            {
                grayscale = (int)colorCount == kytdkl.bpqynq(3);
            }

            var monochromeMode = kytdkl.bpqynq(3);
            // The output palette uses a fixed number of bytes per entry, while the loop reads
            // colorCount entries from the buffer at a different entry size.
            var palette = new byte[kytdkl.bpqynq(20) * (int)colorCount];
            for (var index = kytdkl.bpqynq(3); index < colorCount; index += kytdkl.bpqynq(2))
            {
                var entry = paletteOffset + kytdkl.bpqynq(10) * index;
                var target = kytdkl.bpqynq(20) * index;
                // The bytes of each entry are written in a different order from the one they are
                // read in.
                palette[target] = uoxhol[entry + kytdkl.bpqynq(9)];
                palette[target + kytdkl.bpqynq(2)] = uoxhol[entry + kytdkl.bpqynq(2)];
                palette[target + kytdkl.bpqynq(9)] = uoxhol[entry];
                // Grayscale stays set only while every entry so far has matching values in its
                // three output bytes; the first mismatch clears it for the rest of the loop.
                if (grayscale)
                {
                    grayscale = (palette[target] != palette[target + kytdkl.bpqynq(2)]
                        ? kytdkl.bpqynq(3)
                        : (palette[target] == palette[target + kytdkl.bpqynq(9)] ? 1 : 0)) != 0;
                }

                // An entry whose extra byte is below a threshold counts as transparent, and
                // firstTransparent records the first such index.
                if (uoxhol[entry + kytdkl.bpqynq(20)] < kytdkl.bpqynq(77))
                {
                    if (firstTransparent == -1)
                    {
                        firstTransparent = index;
                    }

                    // lastTransparent moves only when it is unset or one step behind index, so it
                    // marks the end of the first contiguous run; a later transparent entry outside
                    // that run sets scatteredTransparency.
                    if (lastTransparent == -1 || lastTransparent == index - kytdkl.bpqynq(2))
                    {
                        lastTransparent = index;
                    }

                    if (lastTransparent != index)
                    {
                        scatteredTransparency = kytdkl.bpqynq(2) != 0;
                    }
                }
            }

            // For this depth the mode is set when there is no palette, or when the palette has a
            // given count and matches one of two fixed byte patterns, which give opposite mode
            // values.
            if (bitsPerPixel == kytdkl.bpqynq(2))
            {
                if (colorCount == 0u)
                {
                    monochromeMode = kytdkl.bpqynq(2);
                }

                if ((int)colorCount == kytdkl.bpqynq(9))
                {
                    if (palette[kytdkl.bpqynq(3)] == 0 &&
                        palette[kytdkl.bpqynq(2)] == 0 &&
                        palette[kytdkl.bpqynq(9)] == 0 &&
                        palette[kytdkl.bpqynq(20)] == kytdkl.bpqynq(27) &&
                        palette[kytdkl.bpqynq(10)] == kytdkl.bpqynq(27) &&
                        palette[kytdkl.bpqynq(29)] == kytdkl.bpqynq(27))
                    {
                        monochromeMode = kytdkl.bpqynq(2);
                    }

                    if (palette[kytdkl.bpqynq(29)] == 0 &&
                        palette[kytdkl.bpqynq(10)] == 0 &&
                        palette[kytdkl.bpqynq(20)] == 0 &&
                        palette[kytdkl.bpqynq(9)] == kytdkl.bpqynq(27) &&
                        palette[kytdkl.bpqynq(2)] == kytdkl.bpqynq(27) &&
                        palette[kytdkl.bpqynq(3)] == kytdkl.bpqynq(27))
                    {
                        monochromeMode = -1;
                    }
                }
            }

            // Row stride is rounded up from the row's bit count; pixels holds height rows of
            // stride bytes.
            var stride = (width * bitsPerPixel + kytdkl.bpqynq(48)) / kytdkl.bpqynq(4);
            var pixels = new byte[stride * height];
            byte[] compressed = null;
            var compressionMode = kytdkl.bpqynq(3);
            // Compression is tried only for one depth and only when the options flag is set; a
            // size that is not above the threshold leaves compressed null and compressionMode
            // unchanged.
            if (bitsPerPixel == kytdkl.bpqynq(2) && result.nyedts.pljmdy.xhhezb)
            {
                var buffer = new byte[pixels.Length];
                var size = kytdca.lynftv(ref buffer, uoxhol, (uint)pixelOffset, (uint)width, (uint)height);
                if (size > kytdkl.bpqynq(3))
                {
                    // Trims the buffer to the size the compressor returned.
                    Array.Resize(ref buffer, size);
                    compressed = buffer;
                    compressionMode = -1;
                }
            }

            var source = kytdkl.bpqynq(3);
            // Only three depths are copied; any other depth reaches the throw below.
            if (bitsPerPixel == kytdkl.bpqynq(4) || bitsPerPixel == kytdkl.bpqynq(10) || bitsPerPixel == kytdkl.bpqynq(2))
            {
                for (var row = kytdkl.bpqynq(3); row < height; row += kytdkl.bpqynq(2))
                {
                    transparency.jrunmm(row);
                    // The output row is mirrored unless jjysap is set, matching ReadDirectPixels.
                    var target = (((kytdix)fxubab.alokqb).jjysap ? row : height - kytdkl.bpqynq(2) - row) * stride;
                    for (var column = kytdkl.bpqynq(3); column < stride; column += kytdkl.bpqynq(2))
                    {
                        var value = uoxhol[pixelOffset + source];
                        // With grayscale set, the stored byte is the first output byte of the
                        // palette entry that value selects; otherwise the packed source byte is
                        // copied as is.
                        pixels[target] = grayscale ? palette[kytdkl.bpqynq(20) * value] : value;
                        // Transparency is tracked only when a transparent entry exists; depending
                        // on depth, each packed byte yields one flag, two flags or a loop of
                        // flags.
                        if (firstTransparent != -1)
                        {
                            int packed = value;
                            if (bitsPerPixel == kytdkl.bpqynq(4))
                            {
                                transparency.jrunmk(IsInTransparentRange(packed, firstTransparent, lastTransparent));
                            }
                            else if (bitsPerPixel == kytdkl.bpqynq(10))
                            {
                                // Splits the byte into a high and a low field with a mask and a
                                // division, and tests each against the transparent run.
                                var high = (packed & kytdkl.bpqynq(2566)) / kytdkl.bpqynq(66);
                                var low = packed & kytdkl.bpqynq(110);
                                transparency.jrunmk(IsInTransparentRange(high, firstTransparent, lastTransparent));
                                transparency.jrunmk(IsInTransparentRange(low, firstTransparent, lastTransparent));
                            }
                            else if (bitsPerPixel == kytdkl.bpqynq(2))
                            {
                                // Each pass tests the top field of packed, then multiplies packed
                                // to move the next field into that position.
                                for (var bit = kytdkl.bpqynq(2); bit <= kytdkl.bpqynq(4); bit += kytdkl.bpqynq(2))
                                {
                                    var index = (packed & kytdkl.bpqynq(77)) / kytdkl.bpqynq(77);
                                    transparency.jrunmk(IsInTransparentRange(index, firstTransparent, lastTransparent));
                                    packed *= kytdkl.bpqynq(9);
                                }
                            }
                        }

                        source += kytdkl.bpqynq(2);
                        target += kytdkl.bpqynq(2);
                    }

                    // At the end of each row the source offset is rounded up to an aligned
                    // boundary, which skips any row padding in the buffer.
                    source = kytdkl.bpqynq(10) * ((source + kytdkl.bpqynq(20)) / kytdkl.bpqynq(10));
                }
            }
            else
            {
                throw new NotSupportedException(kytdko.bpqyoa("", 58821));
            }

            result.vwwoys = pixels;
            result.vwwoyu = pixels.Length;
            if (compressed != null)
            {
                result.vwwoyt = compressed;
                result.vwwoyv = compressed.Length;
            }

            // The flags and modes computed above are handed to the result for later consumers.
            result.nyedtu = grayscale;
            result.nyedtv = compressionMode;
            result.nyedtt = monochromeMode;
            result.vwwoyw = palette;
            result.vwwoyx = palette.Length;
            result.nyedtw = scatteredTransparency;
            // The transparency mask is attached only when some palette entry was transparent.
            if (transparency != null && firstTransparent != -1)
            {
                result.vwwoyq = transparency.ntgdop;
                result.vwwoyr = transparency.ntgdop.Length;
            }
        }

        /// <summary />
        private void ReadDirectPixels(int bytesPerPixel, int bitsPerChannel, bool hasAlpha, kytdiw result)
        {
            var width = (int)fxubab.xnvwjk.jegtmu;
            var height = (int)fxubab.xnvwjk.jegtmm;
            // channels defaults to bytesPerPixel, but one size is mapped to another channel count,
            // and only that count takes the copy loop below.
            var channels = bytesPerPixel;
            if (bytesPerPixel == kytdkl.bpqynq(10))
            {
                channels = kytdkl.bpqynq(20);
            }

            // pixels is sized from bytesPerPixel, and alpha has one byte per pixel; the alpha
            // array and the transparency tracker exist only when hasAlpha is set.
            var pixels = new byte[bytesPerPixel * width * height];
            var alpha = hasAlpha ? new byte[width * height] : null;
            var transparency = hasAlpha ? new kytdcb(width, height) : null;
            var pixelOffset = jjysaq;
            var source = kytdkl.bpqynq(3);
            if (channels == kytdkl.bpqynq(20))
            {
                for (var row = kytdkl.bpqynq(3); row < height; row += kytdkl.bpqynq(2))
                {
                    // The output row start is mirrored unless jjysap is set, and alphaIndex
                    // follows the same row.
                    var target = kytdkl.bpqynq(20) * (jjysap ? row : height - kytdkl.bpqynq(2) - row) * width;
                    var alphaIndex = kytdkl.bpqynq(3);
                    if (hasAlpha)
                    {
                        transparency.jrunmm(row);
                        alphaIndex = (jjysap ? row : height - kytdkl.bpqynq(2) - row) * width;
                    }

                    for (var column = kytdkl.bpqynq(3); column < width; column += kytdkl.bpqynq(2))
                    {
                        var pixel = pixelOffset + source;
                        // The three colour bytes are copied in reversed order from the source
                        // pixel.
                        pixels[target] = uoxhol[pixel + kytdkl.bpqynq(9)];
                        pixels[target + kytdkl.bpqynq(2)] = uoxhol[pixel + kytdkl.bpqynq(2)];
                        pixels[target + kytdkl.bpqynq(9)] = uoxhol[pixel];
                        if (hasAlpha)
                        {
                            // The extra source byte feeds both the transparency tracker and the
                            // alpha array.
                            transparency.jrunml(uoxhol[pixel + kytdkl.bpqynq(20)]);
                            alpha[alphaIndex] = uoxhol[pixel + kytdkl.bpqynq(20)];
                            alphaIndex += kytdkl.bpqynq(2);
                        }

                        // The source advances by a fixed size when alpha is present, otherwise by
                        // bytesPerPixel; the row end is then realigned as in ReadIndexedPixels.
                        source += hasAlpha ? kytdkl.bpqynq(10) : bytesPerPixel;
                        target += kytdkl.bpqynq(20);
                    }

                    source = kytdkl.bpqynq(10) * ((source + kytdkl.bpqynq(20)) / kytdkl.bpqynq(10));
                }
            }
            else if (bytesPerPixel == kytdkl.bpqynq(2))
            {
                // One byte per pixel is not handled by the direct reader.
                throw new NotSupportedException(kytdko.bpqyoa("", 58378));
            }

            result.vwwoys = pixels;
            result.vwwoyu = pixels.Length;
            // The alpha and transparency outputs are attached only when hasAlpha created them.
            if (alpha != null)
            {
                result.vwwoyo = alpha;
                result.vwwoyp = alpha.Length;
            }

            if (transparency != null)
            {
                result.vwwoyq = transparency.ntgdop;
                result.vwwoyr = transparency.ntgdop.Length;
            }
        }

        /// <summary />
        internal void ajnbxr(kytdiw result)
        {
            // format is the value TryReadInfoHeader stored; subtracting a constant maps the five
            // accepted formats onto cases 0 to 4.
            var format = fxubab.xnvwjk.jegtmq;
            switch ((int)format - kytdkl.bpqynq(10))
            {
                case 4:
                    // Cases 4 and 3 are the direct formats, with and without alpha; cases 2, 1 and
                    // 0 are the three indexed depths.
                    ReadDirectPixels(kytdkl.bpqynq(20), kytdkl.bpqynq(4), kytdkl.bpqynq(2) != 0, result);
                    return;
                case 3:
                    ReadDirectPixels(kytdkl.bpqynq(10), kytdkl.bpqynq(4), kytdkl.bpqynq(3) != 0, result);
                    return;
                case 2:
                    ReadIndexedPixels(kytdkl.bpqynq(4), result);
                    return;
                case 1:
                    ReadIndexedPixels(kytdkl.bpqynq(10), result);
                    return;
                case 0:
                    ReadIndexedPixels(kytdkl.bpqynq(2), result);
                    return;
                default:
                    // A format value outside the five cases cannot be decoded.
                    throw new NotSupportedException();
            }
        }

        /// <summary />
        public byte[] uoxhol
        {
            // This is the buffer received from the reader; the pixel readers index it with the
            // offsets stored by the header parse.
            get
            {
                return data;
            }
        }

        /// <summary />
        public int uoxhom
        {
            get
            {
                return dataLength;
            }
        }
    }
}
