/*
 * Turns PDF image XObject dictionaries into System.Drawing images. ImageToBarcode reads an image's
 * properties and CCITT parameters, wraps the raw stream bytes in a minimal single-strip TIFF built
 * by ConvertImageDataToTiff and WriteTiffHeader, decodes it with LibTiff row by row, and copies
 * each row into a bitmap with a black and white palette. SubstituteKeys collapses a filter chain
 * by running every filter except the last and naming only that last one. The remaining helpers
 * test for image dictionaries, load JPX bytes through GDI+, map bit depths to pixel formats and
 * swap red and blue bytes.
 */
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static partial class ReadBarcodeExtensions
    {
        /// <summary>
        /// Passes each Meta key, wrapped in a new PdfName, together with its value to action; a
        /// null dictionary does nothing.
        /// </summary>
        private static void ForEachMeta(this PdfDictionary dictionary, Action<PdfName, PdfArtifact> action = null)
        {
            if (dictionary == null) return;
            foreach (var pdfArtifact in dictionary.Meta)
            {
                action(new PdfName(pdfArtifact.Key), pdfArtifact.Value);
            }
        }

        /// <summary>
        /// Returns true only when Type is XObject and Subtype is Image; a null dictionary gives
        /// false.
        /// </summary>
        public static bool IsImage(this PdfDictionary dictionary)
        {
            var dict = dictionary;
            if (dict != null)
            {
                if (dictionary.Meta.GetName("Type") == "XObject")
                {
                    return dictionary.Meta.GetName("Subtype") == "Image";
                }
            }
            return false;
        }

        private static System.Drawing.Image ConvertJpgToBarcode(PdfDictionary dictionary)
        {
            // Hands the raw, undecoded stream bytes to GDI+. The MemoryStream is left open because
            // GDI+ needs the source stream for the Image's lifetime.
            return System.Drawing.Image.FromStream(new MemoryStream(dictionary.Stream.Data));
        }

        /// <summary>
        /// Maps bits per component to a GDI+ format. 1 gives 1bpp indexed, and 2 widens to 4bpp
        /// indexed because GDI+ has no 2bpp format. 4 works only when indexed. 8 gives 8bpp indexed
        /// for indexed or grayscale data and 24bpp RGB otherwise. Any other depth, including 4
        /// unindexed, throws.
        /// </summary>
        private static PixelFormat GetPixelFormat(PdfColorSpace encoding, int bpc, bool indexed = false)
        {
            switch (bpc)
            {
                case 1:
                    return PixelFormat.Format1bppIndexed;
                case 2:
                    return PixelFormat.Format4bppIndexed;
                case 4:
                    if (indexed)
                        return PixelFormat.Format4bppIndexed;
                    break;
                case 8:
                    if (!indexed)
                    {
                        if (encoding is GrayscaleColorSpace)
                            return PixelFormat.Format8bppIndexed;

                        return PixelFormat.Format24bppRgb;
                    }
                    return PixelFormat.Format8bppIndexed;
            }

            throw new ArgumentException($"Zeeye cannot interpret images with {bpc} bits per component.", nameof(bpc));
        }

        /// <summary>
        /// Writes one 12-byte TIFF directory entry: a 2-byte tag, 2-byte type, 4-byte count and
        /// 4-byte value. Only the first two bytes of tag and type are kept, in machine byte order,
        /// which the header's byte-order mark declares.
        /// </summary>
        private static void WriteTiffHeader(System.IO.Stream stream, TiffTag tag, TiffType type, uint count, uint valueOrOffset)
        {
            if (stream == null) return;

            //entry tag
            stream.Write(BitConverter.GetBytes((uint)tag), 0, 2);

            stream.Write(BitConverter.GetBytes((uint)type), 0, 2);

            stream.Write(BitConverter.GetBytes(count), 0, 4);

            stream.Write(BitConverter.GetBytes(valueOrOffset), 0, 4);
        }

        private static byte[] ConvertImageDataToTiff(PdfImageInfo image, byte[] data)
        {
            // The 8-byte header, 2-byte entry count, ten 12-byte entries and 4-byte next-directory
            // offset total 134 bytes, which is where the strip data starts.
            const int headerLength = 8 + 2 + 10 * 12 + 4;

            using var stream = new MemoryStream(headerLength + data.Length);

            //TIFF header
            stream.Write(BitConverter.GetBytes((short)(BitConverter.IsLittleEndian ? 0x4949 : 0x4D4D)), 0, 2);
            // 42 is the TIFF magic number, and 8 is the offset of the first directory, placed
            // right after this header.
            stream.Write(BitConverter.GetBytes((uint)42), 0, 2);
            stream.Write(BitConverter.GetBytes((uint)8), 0, 4);

            //-TiffTag, TiffType, Value count, Value offset

            //entry count
            stream.Write(BitConverter.GetBytes((uint)10), 0, 2);

            //entries
            WriteTiffHeader(stream, TiffTag.SUBFILETYPE, TiffType.LONG, 1, 0);
            WriteTiffHeader(stream, TiffTag.IMAGEWIDTH, TiffType.LONG, 1, (uint)image.Width);
            WriteTiffHeader(stream, TiffTag.IMAGELENGTH, TiffType.LONG, 1, (uint)image.Height);
            WriteTiffHeader(stream, TiffTag.BITSPERSAMPLE, TiffType.SHORT, 1, (uint)image.BitsPerComponent);
            // Compression 4 is CCITT Group 4 and photometric 0 is WhiteIsZero, so the strip is
            // decoded as Group 4 fax data.
            WriteTiffHeader(stream, TiffTag.COMPRESSION, TiffType.SHORT, 1, 4);
            WriteTiffHeader(stream, TiffTag.PHOTOMETRIC, TiffType.SHORT, 1, 0);
            // The single strip starts at headerLength and covers every row, with a byte count
            // equal to the raw data length.
            WriteTiffHeader(stream, TiffTag.STRIPOFFSETS, TiffType.LONG, 1, headerLength);
            WriteTiffHeader(stream, TiffTag.SAMPLESPERPIXEL, TiffType.SHORT, 1, 1);
            WriteTiffHeader(stream, TiffTag.ROWSPERSTRIP, TiffType.LONG, 1, (uint)image.Height);
            WriteTiffHeader(stream, TiffTag.STRIPBYTECOUNTS, TiffType.LONG, 1, (uint)data.Length);

            // next IFD
            stream.Write(BitConverter.GetBytes((uint)0), 0, 4);

            //Strip Data
            stream.Write(data, 0, data.Length);

            return stream.ToArray();
        }

        private static System.Drawing.Image ImageToBarcode(PdfDictionary dictionary)
        {
            // PdfImageInfo throws here if the dictionary is not an image or has an unsupported
            // colorspace.
            var image = new PdfImageInfo(dictionary);
            var pixelFormat = GetPixelFormat(image.ColorSpace, image.BitsPerComponent, true);
            var targetBitmap = new Bitmap(image.Width, image.Height, pixelFormat);

            var decodeParameters = new CcittDecodeParameters(PdfArtifactExtensions.Resolve(dictionary.Meta["DecodeParms"]) as PdfDictionary);

            // Two entries for 1-bit pixels: with BlackIs1, black sits at index 0 and white at 1;
            // otherwise white is at 0 and black at 1.
            var palette = new Color[2];
            if (decodeParameters.BlackIs1)
            {
                palette[0] = Color.Black;
                palette[1] = Color.White;
            }
            else
            {
                palette[0] = Color.White;
                palette[1] = Color.Black;
            }
            targetBitmap.Palette = PaletteColorSpace.CreateColorPalette(palette);

            using (var stream = new MemoryStream(ConvertImageDataToTiff(image, dictionary.Stream.Data)))
            using (Tiff tiff = Tiff.ClientOpen("in-memory", "r", stream, new TiffStream()))
            {
                // If LibTiff cannot open the TIFF, the conversion returns null.
                if (tiff == null)
                    return null;

                byte[] scanline = new byte[tiff.ScanlineSize()];
                for (int rowIndex = 0; rowIndex < image.Height; rowIndex++)
                {
                    tiff.ReadScanline(scanline, rowIndex);

                    var bitmapRectangle = new Rectangle(0, rowIndex, image.Width, 1);

                    // Each row is locked alone as 1bpp indexed, so the packed scanline bits copy
                    // straight into the bitmap row.
                    var imageData = targetBitmap.LockBits(bitmapRectangle, ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);

                    // Stride is negative for bottom-up bitmaps, hence Math.Abs. The copy never
                    // exceeds the shorter of the two rows: 100 pixels give 13 scanline bytes
                    // against a 16-byte stride, so 13 bytes are copied.
                    var rowLength = Math.Min(scanline.Length, Math.Abs(imageData.Stride));
                    Marshal.Copy(scanline, 0, imageData.Scan0, rowLength);

                    targetBitmap.UnlockBits(imageData);
                }
            }

            return targetBitmap;
        }

        /// <summary>
        /// Swaps the first and third byte of each 3-byte pixel in place, so 10,20,30 becomes
        /// 30,20,10. The length must be a multiple of 3, and null passes straight through.
        /// </summary>
        private static byte[] SwapRedAndBlueInPlace(byte[] data)
        {
            if (data == null)
                return null;

            for (int i = 0; i < data.Length; i += 3)
            {
                var red = data[i];
                data[i] = data[i + 2];
                data[i + 2] = red;
            }
            return data;
        }

        private static PdfDictionary SubstituteKeys(PdfDictionary dictionary)
        {
            PdfDictionary substitutionDictionary;

            // FlateDecode is the only filter applied here; any other name before the last one
            // throws NotSupportedException.
            Dictionary<string, Func<byte[], byte[]>> filters = new Dictionary<string, Func<byte[], byte[]>>()
            {
                {"FlateDecode", bytes => new Filters.FlateDecode().Decode(bytes)}
            };

            // Filter must be an array. Items that are not names are dropped, and the remaining
            // names keep their order.
            List<string> filterNames = ((PdfArray)dictionary.Meta["Filter"]).Items
                .Where(filter => PdfArtifactExtensions.IsName(filter))
                .Select(filter => ((PdfName)filter).Value)
                .ToList();

            // With a single name the data stays as it is, and on a clone only the array is
            // replaced by that name.
            if (filterNames.Count == 1)
            {
                substitutionDictionary = dictionary.Clone();
                substitutionDictionary.Meta["Filter"] = new PdfName(filterNames[0]);
                return substitutionDictionary;
            }

            var outdata = dictionary.Stream.Data;

            // Applies every filter except the last, in array order. For example, [/FlateDecode
            // /CCITTFaxDecode] inflates the data once and leaves CCITTFaxDecode for the image
            // converters.
            for (var i = 0; i < filterNames.Count - 1; i++)
            {
                var filterName = filterNames[i];
                if (!filters.ContainsKey(filterName))
                {
                    throw new NotSupportedException($"No support for PDF image filter {string.Join(", ", filterNames)} on image object {filterName}");
                }

                outdata = filters[filterName](outdata);
            }

            substitutionDictionary = new PdfDictionary();
            substitutionDictionary.Meta.Add("Filter", new PdfName(filterNames.Last()));

            // Copies every remaining entry except Decode, matched ignoring case, into the new
            // dictionary.
            foreach (var entry in dictionary.Meta.Where(entry => !string.Equals(entry.Key, "Decode", StringComparison.OrdinalIgnoreCase)))
            {
                substitutionDictionary.Meta.Add(entry.Key, entry.Value);
            }

            // Stores the partly decoded bytes as the new dictionary's stream data.
            substitutionDictionary.SetData(outdata);

            return substitutionDictionary;
        }
    }
}
