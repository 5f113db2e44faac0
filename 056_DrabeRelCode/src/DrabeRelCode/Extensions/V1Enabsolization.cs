/*
 * Turns PDF image streams into System.Drawing images. ImageProcess is the entry point: it returns
 * null unless IsSingleImageFilter accepts the stream, then picks a converter by the name in the
 * "UnsupportedDataFormat" entry. When that entry is an array, FlateDecode first reduces the chain
 * to a single filter and the result is processed again. The bitmap path builds an ImageDecoder,
 * which reads size, depth and color space from the stream dictionary and delegates palette
 * creation to the ColorSpaceDecoder subclasses made by ImageDecoderFactory. CreateTiff wraps raw
 * CCITT Group 4 data in a minimal single-strip TIFF.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using TiffCompression = BitMiracle.LibTiff.Classic.Compression;
using TiffPhotometric = BitMiracle.LibTiff.Classic.Photometric;
using TiffTag = BitMiracle.LibTiff.Classic.TiffTag;
using TiffType = BitMiracle.LibTiff.Classic.TiffType;

namespace DrabeRelCode.Extensions
{
    internal static partial class V1Enabsolization
    {
        /// <summary>
        /// Calls action once per dictionary entry, wrapping each key in a new PdfName; a null
        /// stream does nothing.
        /// </summary>
        private static void Each(this PdfStream stream, Action<PdfName, PdfObject> action = null)
        {
            if (stream is null) return;
            foreach (var item in stream.Dict)
            {
                action(new PdfName(item.Key), item.Value);
            }
        }

        /// <summary>
        /// Returns true only when the stream's "F" entry and its "K" entry both name
        /// "CCITTFaxDecode"; a null stream or any other combination gives false.
        /// </summary>
        public static bool IsSingleImageFilter(this PdfStream stream)
        {
            if (stream != null)
                if (stream.Dict.GetName("F") == "CCITTFaxDecode")
                    return stream.Dict.GetName("K") == "CCITTFaxDecode";
            return false;
        }

        /// <summary>
        /// Hands the raw, undecoded bytes to GDI+ so it can detect the encoded format itself. The
        /// MemoryStream is not disposed because Image.FromStream needs its stream to stay open for
        /// the image's lifetime.
        /// </summary>
        private static Image PdfImageObjectToImage(PdfStream stream)
        {
            return Image.FromStream(new MemoryStream(stream.Data.RawBytes));
        }

        /// <summary>
        /// Maps PDF bits per component to a GDI+ pixel format. 1 gives 1bpp indexed, 2 gives the
        /// 4-bit indexed format, and 4 works only for indexed data. 8 gives 8bpp indexed for
        /// indexed or grayscale color spaces and 24bpp RGB otherwise. Every other value, including
        /// non-indexed 4, reaches the throw.
        /// </summary>
        private static PixelFormat GetPixelFormat(ColorSpaceDecoder colorSpace, int bitsPerPixel, bool isIndexed = false)
        {
            switch (bitsPerPixel)
            {
                case 1:
                    return PixelFormat.Format1bppIndexed;
                case 2:
                    return PixelFormat.Format4bppIndexed;
                case 4:
                    if (isIndexed)
                        return PixelFormat.Format4bppIndexed;
                    break;
                case 8:
                    return (isIndexed || colorSpace is ImageDecoderGrayscale) ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
            }

            throw new ArgumentException(string.Format("Unsupported BitsPerPixel: {0}", bitsPerPixel), "bitsPerPixel");
        }

        /// <summary>
        /// Writes one 12-byte TIFF directory entry: tag (2 bytes), field type (2), count (4) and
        /// value (4). Each field takes the leading bytes of BitConverter's native-order encoding,
        /// and a null stream writes nothing.
        /// </summary>
        private static void TiffPack(Stream stream, TiffTag tag, TiffType type, uint count, uint value)
        {
            if (stream == null) return;
            stream.Write(BitConverter.GetBytes((uint) tag), 0, 2);
            stream.Write(BitConverter.GetBytes((uint) (short) type), 0, 2);
            stream.Write(BitConverter.GetBytes(count), 0, 4);
            stream.Write(BitConverter.GetBytes(value), 0, 4);
        }

        /// <summary>
        /// Builds the TIFF in memory with the image header, a single directory and then the
        /// compressed data. The directory describes one strip holding every row, so the data is not
        /// re-encoded.
        /// </summary>
        private static byte[] CreateTiff(ImageDecoder decoder, byte[] data)
        {
            // byte order (2) + version (2) + offset of the first IFD (4) + entry count (2) + 10 entries (12 each) + offset of the next IFD (4)
            const int headerSize = 134;

            // The capacity is exactly the header size plus the data, and the writes fill it
            // exactly, so GetBuffer below returns an array of precisely the written bytes.
            using(var memoryStream = new MemoryStream(headerSize + data.Length))
            {
                // The byte-order mark follows BitConverter's native order, so the multi-byte
                // fields written below are read back in the order they were written.
                memoryStream.Write(
                    BitConverter.GetBytes((short) (BitConverter.IsLittleEndian ? 0x4949 : 0x4D4D)),
                    0, 2);
                // TIFF magic number 42, written as 2 bytes.
                memoryStream.Write(BitConverter.GetBytes((uint) 42), 0, 2);
                // Offset of the first directory: 8, directly after this 8-byte header.
                memoryStream.Write(BitConverter.GetBytes((uint) 8), 0, 4);
                // Entry count of the directory. It must match the ten TiffPack calls below, or
                // headerSize and the strip offset no longer line up.
                memoryStream.Write(BitConverter.GetBytes((uint) 10), 0, 2);

                // Entries are written in ascending tag number order, as TIFF readers expect, so
                // new entries must be inserted in tag order.
                TiffPack(memoryStream, TiffTag.SUBFILETYPE, TiffType.LONG, 1, 0);
                TiffPack(memoryStream, TiffTag.IMAGEWIDTH, TiffType.LONG, 1, (uint) decoder.Width);
                TiffPack(memoryStream, TiffTag.IMAGELENGTH, TiffType.LONG, 1, (uint) decoder.Height);
                TiffPack(memoryStream, TiffTag.BITSPERSAMPLE, TiffType.SHORT, 1, (uint) decoder.BitsPerPixel);
                TiffPack(memoryStream, TiffTag.COMPRESSION, TiffType.SHORT, 1, (uint) TiffCompression.CCITTFAX4);
                TiffPack(memoryStream, TiffTag.PHOTOMETRIC, TiffType.SHORT, 1, (uint) TiffPhotometric.MINISWHITE);
                // The strip starts at headerSize, right after the directory and the next-directory
                // offset.
                TiffPack(memoryStream, TiffTag.STRIPOFFSETS, TiffType.LONG, 1, (uint) headerSize);
                TiffPack(memoryStream, TiffTag.SAMPLESPERPIXEL, TiffType.SHORT, 1, 1);
                // Rows per strip equals the height, so the whole image is one strip whose byte
                // count is the full data length.
                TiffPack(memoryStream, TiffTag.ROWSPERSTRIP, TiffType.LONG, 1, (uint) decoder.Height);
                TiffPack(memoryStream, TiffTag.STRIPBYTECOUNTS, TiffType.LONG, 1, (uint) data.Length);

                /*
                Write the offset to the next IFD
                TIFF files can contain several images. They are organized as a linked list of Image File Directories (IFD).
                Each IFD contains one image. Because we always have 1 image
                we must write the terminating 0.*/
                memoryStream.Write(BitConverter.GetBytes((uint) 0), 0, 4);
                memoryStream.Write(data, 0, data.Length);
                return memoryStream.GetBuffer();
            }
        }

        /// <summary>
        /// Decodes raw samples into a Bitmap. It validates size and data length, chooses a pixel
        /// format and palette, then copies the data row by row into the locked bitmap memory.
        /// </summary>
        private static Image PdfImageObjectToBitmap(PdfStream stream)
        {
            var decoder = new ImageDecoder(stream);

            var isIndexed = decoder.Decode.IsIndexed;

            var pixelFormat = GetPixelFormat(decoder.Decode, decoder.BitsPerPixel, isIndexed);

            // GDI+ encodes bits per pixel in bits 8–15 of the PixelFormat value. For example
            // Format24bppRgb (0x21808) gives 0x18 = 24, and Format1bppIndexed gives 1.
            var bitsPerPixel = ((int) pixelFormat >> 8) & 0xFF;

            if (decoder.Width <= 0 || decoder.Height <= 0)
                throw new ArgumentException(string.Format("Invalid image size: {0}x{1}", decoder.Width, decoder.Height), "stream");

            // Source rows are tightly packed and rounded up to whole bytes. For example width 10
            // at 1 bit per pixel gives ceil(10/8) = 2 bytes per row.
            var bytesPerScanLine = (int) Math.Ceiling((long) decoder.Width * bitsPerPixel / 8d);
            var decodedBytes = stream.Data.DecodedBytes;

            // Checked before the bitmap is allocated, so a short buffer fails with an
            // ArgumentException instead of an out-of-range copy. For example 10x3 at 1bpp needs
            // 2*3 = 6 bytes.
            if (decodedBytes == null || (long) bytesPerScanLine * decoder.Height > decodedBytes.Length)
                throw new ArgumentException("Image data is shorter than its declared size.", "stream");

            var bmp = new Bitmap(decoder.Width, decoder.Height, pixelFormat);

            // ImageDecoderGrayscale inherits IsRgb = true but is not indexed, so it skips the
            // first branch and gets a generated gray ramp. Plain RGB gets no palette.
            if (isIndexed && decoder.Decode.IsRgb)
                bmp.Palette = ((ImageDecoderIndexed) decoder.Decode).GetPalette();
            else if (decoder.Decode is ImageDecoderGrayscale)
                bmp.Palette = ((ImageDecoderGrayscale) decoder.Decode).CreatePalette(decoder.BitsPerPixel);

            // GDI+ stores 24bpp pixels as B,G,R, so the PDF's R,G,B triples are swapped. Invert
            // does this in place, so the stream's decoded byte array itself is altered.
            var data = pixelFormat == PixelFormat.Format24bppRgb ? Invert(decodedBytes) : decodedBytes;

            BitmapData bmd = bmp.LockBits(new Rectangle(0, 0, decoder.Width, decoder.Height), ImageLockMode.WriteOnly,
                pixelFormat);

            try
            {
                // Copies row by row because bitmap rows are padded to Stride, a multiple of 4
                // bytes. For example 2 packed source bytes land in a 4-byte stride.
                for (var y = 0; y < bmd.Height; y++)
                {
                    var index = y * bytesPerScanLine;
                    Marshal.Copy(data, index, bmd.Scan0 + y * bmd.Stride, bytesPerScanLine);
                }
            }
            finally
            {
                // UnlockBits runs even if a copy throws, so the bitmap is not left locked.
                bmp.UnlockBits(bmd);
            }

            return bmp;
        }

        /// <summary>
        /// Swaps the first and third byte of each complete 3-byte group in place. A trailing 1 or 2
        /// leftover bytes are left untouched, and null returns null.
        /// </summary>
        private static byte[] Invert(byte[] bytes)
        {
            if (bytes is null) return null;

            for (var i = 0; i + 2 < bytes.Length; i += 3)
            {
                var bInverted = bytes[i];
                bytes[i] = bytes[i + 2];
                bytes[i + 2] = bInverted;
            }

            return bytes;
        }

        /// <summary>
        /// Reduces a filter array to a single filter. With one name it returns a clone whose filter
        /// entry is that name. Otherwise every filter but the last is applied to the raw bytes, and
        /// a new stream carries the decoded bytes labelled with the last filter.
        /// </summary>
        private static PdfStream FlateDecode(PdfStream stream)
        {
            // Decoders applied in-process to intermediate filters, keyed by filter name; only the
            // "DeviceGray" key is present, and it runs FlateDecodeFilter.
            var allowedUnsupportedTypes = new Dictionary<string, Func<byte[], byte[]>>
            {
                {"DeviceGray", bytes => new FlateDecodeFilter().Decode(bytes)}
            };

            var filterKey = StringTable.Get("", 61810);

            // The cast throws InvalidCastException if the filter entry is not an array. Non-name
            // items are dropped, so they count toward neither case below.
            var filters = ((PdfArray) stream.Dict[filterKey]).Items
                .Where(z => PdfObjectHelper.IsName(z))
                .Select(z => ((PdfName) z).Value)
                .ToList();

            if (filters.Count == 1)
            {
                var clonedX = stream.Clone();
                clonedX.Dict[filterKey] = new PdfName(filters[0]);
                return clonedX;
            }

            var rawBytes = stream.Data.RawBytes;

            // Example: with filters [DeviceGray, X], DeviceGray decodes the raw bytes once and the
            // new stream is labelled X. Any earlier filter not in the table throws
            // NotSupportedException naming the whole chain.
            for (var i = 0; i < filters.Count - 1; i++)
            {
                if (!allowedUnsupportedTypes.ContainsKey(filters[i]))
                    throw new NotSupportedException(string.Format(
                        "Unfortunatly filter(s) \"{0}\" are currently not supported by this library. Please contact support@pdfvendor.example to get support for the \"{1}\" filter(s).",
                        string.Join(", ", filters), filters[i]));

                rawBytes = allowedUnsupportedTypes[filters[i]](rawBytes);
            }

            // A fresh stream is built instead of a clone so the multi-filter array is not carried
            // over. The other dictionary entries are copied, except one key compared ignoring
            // case.
            var decoded = new PdfStream();
            decoded.Dict.Add(filterKey, new PdfName(filters.Last()));

            foreach (var entry in stream.Dict.Where(kv => !string.Equals(kv.Key, StringTable.Get("", 61044), StringComparison.OrdinalIgnoreCase)))
            {
                decoded.Dict.Add(entry.Key, entry.Value);
            }

            decoded.SetRawBytes(rawBytes);
            return decoded;
        }

        /// <summary>
        /// Returns null when IsSingleImageFilter rejects the stream or the format name has no
        /// handler.
        /// </summary>
        public static Image ImageProcess(this PdfStream y)
        {
            var singleImageFilter = IsSingleImageFilter(y);

            if (!singleImageFilter)
                return null;

            Func<PdfStream, Image> unsupported = s => null;

            var supportedFilters = new Dictionary<string, Func<PdfStream, Image>>
            {
                {"FlatDecode", PdfImageObjectToTiff},
                {"DCTDecode", PdfImageObjectToImage},
                {"CCITTFaxDecode", PdfImageObjectToBitmap}
            };

            string filter = null;
            // A name selects a converter directly. An array is first collapsed by FlateDecode and
            // the result goes through this method again, including the IsSingleImageFilter check.
            // Anything else leaves filter null, which is looked up as an empty string and yields
            // null.
            PdfObject udf = y.Dict["UnsupportedDataFormat"];

            if (PdfObjectHelper.IsName(udf))
                filter = ((PdfName) udf).Value;
            else if (PdfObjectHelper.IsArray(udf))
                return ImageProcess(FlateDecode(y));

            // Handler table: "FlatDecode" goes to PdfImageObjectToTiff, "DCTDecode" to GDI+
            // decoding of the raw bytes, and "CCITTFaxDecode" to the raw-sample bitmap path.
            return (supportedFilters.ContainsKey(filter ?? string.Empty) ? supportedFilters[filter] : unsupported)(y);
        }

        /// <summary>
        /// Base for color space handlers. All three flags are false, and subclasses override only
        /// the one that applies.
        /// </summary>
        private abstract class ColorSpaceDecoder
        {
            public virtual bool IsCmyk
            {
                get { return false; }
            }

            public virtual bool IsRgb
            {
                get { return false; }
            }

            public virtual bool IsIndexed
            {
                get { return false; }
            }
        }

        /// <summary>
        /// Shared base for color spaces that supply a palette: it stores the highest index, reads
        /// lookup table bytes and creates GDI+ palettes.
        /// </summary>
        private abstract class ImageDecoderPalette : ColorSpaceDecoder
        {
            /// <summary>
            /// Holds the PDF highest index, one less than the number of colors.
            /// </summary>
            private int _highestIndex;

            protected ImageDecoderPalette(int highestIndex)
            {
                ColorCount = highestIndex;
            }

            /// <summary>
            /// The setter stores the value unchanged as the highest index, and the getter adds one.
            /// For example highestIndex 255 gives 256 colors.
            /// </summary>
            public int ColorCount
            {
                get { return _highestIndex + 1; }
                private set { _highestIndex = value; }
            }

            public override bool IsIndexed
            {
                get { return true; }
            }

            public abstract ColorPalette GetPalette();

            /// <summary>
            /// Dispatches on the lookup's kind: an inline array or a reference to a stream. Any
            /// other object throws ArgumentException.
            /// </summary>
            protected virtual IEnumerable<byte> GetLookupBytes(PdfObject lookup)
            {
                if (PdfObjectHelper.IsArray(lookup))
                    return GetLookupBytes(lookup as PdfArray);

                if (PdfObjectHelper.IsReference(lookup))
                    return GetLookupBytes(lookup as PdfReference);

                throw new ArgumentException(StringTable.Get("", 62926), StringTable.Get("", 59692));
            }

            /// <summary>
            /// Because this is an iterator, the null check runs only when enumeration starts.
            /// Non-numeric items become 0, and numbers go through Convert.ToByte, which throws for
            /// values outside 0–255.
            /// </summary>
            protected virtual IEnumerable<byte> GetLookupBytes(PdfArray lookup)
            {
                if (lookup == null)
                    throw new ArgumentNullException(StringTable.Get("", 59712), StringTable.Get("", 62433));

                foreach (var item in lookup.Items)
                {
                    var number = item as PdfNumber;
                    if (number == null)
                        yield return 0;
                    else
                        yield return Convert.ToByte(number.Value);
                }
            }

            /// <summary>
            /// Follows the reference: a stream target yields its decoded bytes, and any other
            /// target yields an empty array.
            /// </summary>
            protected virtual IEnumerable<byte> GetLookupBytes(PdfReference lookup)
            {
                if (lookup == null)
                    throw new ArgumentNullException(StringTable.Get("", 59169), StringTable.Get("", 59111));

                var stream = lookup.Target as PdfStream;
                if (stream == null)
                    return new byte[0];

                return stream.Data.DecodedBytes;
            }

            /// <summary>
            /// ColorPalette has no public constructor, so reflection calls its non-public
            /// constructor taking an entry count.
            /// </summary>
            public static ColorPalette CreateEmptyPalette(int count)
            {
                return (ColorPalette) Activator.CreateInstance(typeof(ColorPalette),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] {count},
                    CultureInfo.InvariantCulture);
            }

            public static ColorPalette CreatePalette(params Color[] colors)
            {
                return CreatePaletteFrom(colors);
            }

            /// <summary>
            /// colors is enumerated twice, once to count and once to fill. Each parallel iteration
            /// writes a distinct index, so writes do not overlap.
            /// </summary>
            public static ColorPalette CreatePaletteFrom(IEnumerable<Color> colors)
            {
                var palette = CreateEmptyPalette(colors.Count());
                Parallel.ForEach(colors, (color, state, index) => palette.Entries[index] = color);
                return palette;
            }

            protected virtual ColorPalette CreateEmptyPalette()
            {
                return CreateEmptyPalette(ColorCount);
            }
        }

        /// <summary>
        /// Indexed color space whose lookup holds 3 bytes (R, G, B) per palette entry.
        /// </summary>
        private class ImageDecoderIndexed : ImageDecoderPalette
        {
            private readonly PdfObject _lookup;
            protected Color[] _colors;

            public ImageDecoderIndexed(PdfObject lookup, int highestIndex) : base(highestIndex)
            {
                if (lookup == null)
                    throw new ArgumentNullException(StringTable.Get("", 58666), StringTable.Get("", 59274));

                _lookup = lookup;
            }

            public virtual Color[] Colors
            {
                // Colors are read on first access and cached in _colors.
                get { return _colors ?? (_colors = ReadColors().ToArray()); }
            }

            public override bool IsRgb
            {
                get { return true; }
            }

            /// <summary>
            /// Entry i is built from bytes 3i, 3i+1 and 3i+2. For example highestIndex 1 gives 2
            /// colors from bytes 0–5. The lookup needs at least 3*ColorCount bytes, or the indexing
            /// throws.
            /// </summary>
            protected virtual IEnumerable<Color> ReadColors()
            {
                var bytes = GetLookupBytes(_lookup).ToArray();
                const int bytesPerColor = 3;
                var count = ColorCount;

                for (var index = 0; index < count; index++)
                {
                    yield return Color.FromArgb(bytes[index * bytesPerColor], bytes[index * bytesPerColor + 1],
                        bytes[index * bytesPerColor + 2]);
                }
            }

            /// <summary>
            /// Allocates a palette of ColorCount entries and copies the cached colors into it by
            /// index.
            /// </summary>
            public override ColorPalette GetPalette()
            {
                var palette = CreateEmptyPalette();
                var count = Colors.Length;

                for (var i = 0; i < count; i++)
                {
                    palette.Entries[i] = Colors[i];
                }

                return palette;
            }
        }

        /// <summary>
        /// Direct RGB samples; this is also the fallback when a stream has no color space entry.
        /// </summary>
        private class ImageDecoderRgb : ColorSpaceDecoder
        {
            public override bool IsRgb
            {
                get { return true; }
            }
        }

        /// <summary>
        /// Grayscale derives from the RGB decoder, so IsRgb is true for it as well.
        /// </summary>
        private class ImageDecoderGrayscale : ImageDecoderRgb
        {
            public ColorPalette CreatePalette(int bitsPerPixel)
            {
                if (bitsPerPixel > 8)
                    throw new ArgumentException(StringTable.Get("", 60079), StringTable.Get("", 59705));

                // Entry count is 2^bits above 1 bit and bits+1 otherwise. For example 1 bit gives
                // 2, 2 bits give 4, and 8 bits give 256. More than 8 bits throws.
                var count = bitsPerPixel > 1 ? Convert.ToInt32(Math.Pow(2, bitsPerPixel)) : bitsPerPixel + 1;
                var palette = ImageDecoderPalette.CreateEmptyPalette(count);

                Parallel.For(0, count, index =>
                {
                    // Spreads the entries evenly from black to white. For example 4 entries give
                    // levels 0, 85, 170 and 255.
                    var level = (int) Math.Floor((double) (255f / (count - 1) * index));
                    palette.Entries[index] = Color.FromArgb(level, level, level);
                });

                return palette;
            }
        }

        /// <summary>
        /// Reports only IsCmyk; it supplies no palette.
        /// </summary>
        private class ImageDecoderCmyk : ColorSpaceDecoder
        {
            public override bool IsCmyk
            {
                get { return true; }
            }
        }

        private class ImageDecoderFactory
        {
            /// <summary>
            /// Finds a color space name by taking the first item of an array, the value of a name,
            /// or the target of a reference, resolved recursively. Anything else gives null.
            /// </summary>
            private static string GetName(PdfObject value)
            {
                if (value == null)
                    return null;

                if (PdfObjectHelper.IsArray(value))
                    return GetName(((PdfArray) value).Items[0]);

                if (PdfObjectHelper.IsName(value))
                    return ((PdfName) value).Value;

                if (PdfObjectHelper.IsReference(value))
                {
                    var reference = value as PdfReference;
                    if (reference != null)
                        return GetName(reference.Target);
                }

                return null;
            }

            /// <summary>
            /// Chooses a decoder by color space name. Unknown names run the unsupported delegate,
            /// which throws. One table entry throws NotImplementedException. A null name makes the
            /// dictionary lookup throw ArgumentNullException.
            /// </summary>
            public static ColorSpaceDecoder Create(PdfObject colorSpace)
            {
                if (colorSpace == null)
                    throw new ArgumentNullException(StringTable.Get("", 62986), StringTable.Get("", 58250));

                Func<PdfObject, ColorSpaceDecoder> unsupported = o =>
                {
                    throw new Exception(string.Format(StringTable.Get("", 59334), GetName(o)));
                };

                var decoders = new Dictionary<string, Func<PdfObject, ColorSpaceDecoder>>
                {
                    {StringTable.Get("", 61028), CreateIndexed},
                    {StringTable.Get("", 63352), o => new ImageDecoderRgb()},
                    {StringTable.Get("", 57479), o => new ImageDecoderGrayscale()},
                    {StringTable.Get("", 58768), o => { throw new NotImplementedException(StringTable.Get("", 60834)); }}
                };

                var name = GetName(colorSpace);

                return (decoders.ContainsKey(name) ? decoders[name] : unsupported)(colorSpace);
            }

            /// <summary>
            /// Reads an Indexed array laid out as [name, base, highest index, lookup], resolving a
            /// reference to the array first. Only one base color space name is accepted; others
            /// throw NotImplementedException.
            /// </summary>
            private static ColorSpaceDecoder CreateIndexed(PdfObject colorSpace)
            {
                if (colorSpace == null)
                    throw new ArgumentNullException(StringTable.Get("", 58057), StringTable.Get("", 59552));

                var array = colorSpace as PdfArray ?? PdfObjectHelper.Resolve(colorSpace) as PdfArray;

                if (array == null)
                    throw new ArgumentException(StringTable.Get("", 58057), StringTable.Get("", 63222));

                // The base is resolved so that a reference to a name still matches the comparison
                // below.
                var baseColorSpace = PdfObjectHelper.Resolve(array.Items[1]);
                var highestIndex = array.Items.GetInt(2);
                var lookup = array.Items[3];

                if (PdfObjectHelper.IsName(baseColorSpace) && ((PdfName) baseColorSpace).Value == StringTable.Get("", 58216))
                    return new ImageDecoderIndexed(lookup, highestIndex);

                throw new NotImplementedException(string.Format(StringTable.Get("", 62064), GetName(baseColorSpace)));
            }
        }

        /// <summary>
        /// Holds the image parameters read from a stream dictionary and the color space handler
        /// that the bitmap path uses.
        /// </summary>
        private class ImageDecoder
        {
            public ImageDecoder(PdfStream stream)
            {
                Parse(stream);
            }

            public int Length { get; set; }

            public int Height { get; set; }

            public int Width { get; set; }

            public int BitsPerPixel { get; set; }

            public ColorSpaceDecoder Decode { get; set; }

            /// <summary>
            /// Needs a non-null stream that passes IsSingleImageFilter, or it throws. Size, length
            /// and depth are read with GetInt. With no color space entry, RGB is assumed.
            /// </summary>
            private void Parse(PdfStream stream)
            {
                if (stream == null)
                    throw new ArgumentNullException(StringTable.Get("", 58315), StringTable.Get("", 62478));

                if (!IsSingleImageFilter(stream))
                    throw new ArgumentException(StringTable.Get("", 59736), StringTable.Get("", 58315));

                Height = stream.Dict.GetInt(StringTable.Get("", 60246));
                Width = stream.Dict.GetInt(StringTable.Get("", 61222));
                Length = stream.Dict.GetInt(StringTable.Get("", 62311));
                BitsPerPixel = stream.Dict.GetInt(StringTable.Get("", 57409));

                PdfObject colorSpace;
                if (stream.Dict.TryGetValue(StringTable.Get("", 62757), out colorSpace))
                    Decode = ImageDecoderFactory.Create(colorSpace);
                else
                    Decode = new ImageDecoderRgb();
            }

            /// <summary>
            /// Appends the palette size and a formatted entry list only for indexed color spaces,
            /// and null otherwise. It touches Colors, so it can trigger reading the lookup.
            /// </summary>
            public override string ToString()
            {
                return string.Format(StringTable.Get("", 60834), Width, Height, BitsPerPixel,
                    Decode is ImageDecoderIndexed
                        ? string.Format(StringTable.Get("", 62997), ((ImageDecoderPalette) Decode).ColorCount,
                            string.Join(StringTable.Get("", 58045), FormatColors()))
                        : null);
            }

            private IEnumerable<string> FormatColors()
            {
                return ((ImageDecoderIndexed) Decode).Colors.Select((color, index) =>
                    string.Format(StringTable.Get("", 61265), index, color.A, color.R, color.G, color.B));
            }
        }

        /// <summary>
        /// Parameters for CCITT fax data, read from a decode-parameters dictionary.
        /// </summary>
        private class CcittFaxDecodeParams
        {
            public CcittFaxDecodeParams()
            {
                // Defaults: 1728 columns and EndOfBlock true; the other properties stay 0 or
                // false.
                Columns = 1728;
                EndOfBlock = true;
            }

            /// <summary>
            /// A null dictionary keeps the defaults. Each key overrides its property only when it
            /// is present, so missing keys keep the default value.
            /// </summary>
            public CcittFaxDecodeParams(PdfStream decodeParams) : this()
            {
                if (decodeParams == null)
                    return;

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 62440)))
                    K = decodeParams.Dict.GetInt(StringTable.Get("", 62440));

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 58915)))
                    EndOfLine = decodeParams.Dict.GetBool(StringTable.Get("", 58915));

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 61436)))
                    EncodedByteAlign = decodeParams.Dict.GetBool(StringTable.Get("", 61436));

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 63499)))
                    Columns = decodeParams.Dict.GetInt(StringTable.Get("", 63499));

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 58443)))
                    Rows = decodeParams.Dict.GetInt(StringTable.Get("", 58443));

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 61588)))
                    EndOfBlock = decodeParams.Dict.GetBool(StringTable.Get("", 61588));

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 58791)))
                    BlackIs1 = decodeParams.Dict.GetBool(StringTable.Get("", 58791));

                if (decodeParams.Dict.ContainsKey(StringTable.Get("", 57776)))
                    DamagedRowsBeforeError = decodeParams.Dict.GetInt(StringTable.Get("", 57776));
            }

            public int K { get; set; }

            public bool EndOfLine { get; set; }

            public bool EncodedByteAlign { get; set; }

            public int Columns { get; set; }

            public int Rows { get; set; }

            public bool EndOfBlock { get; set; }

            public bool BlackIs1 { get; set; }

            public int DamagedRowsBeforeError { get; set; }
        }
    }
}
