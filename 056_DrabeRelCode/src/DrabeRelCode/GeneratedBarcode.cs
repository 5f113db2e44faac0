using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using SImage = SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32>;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Processing;
using IronSoftware.Drawing;
using System.Reflection;
using Iron.BarCode.Extensions;
using System.Drawing;
using SixLabors.ImageSharp.PixelFormats;

namespace DrabeRelCode
{
    /// <summary>
    /// An generated barcode output file, with 
    /// functions for exporting to bitmap that will include the barcode and annotation text.
    /// Alternatively, access Value or BinaryValue directly.
    /// </summary>
    public partial class GeneratedBarcode
    {
        private readonly orraqu barcodeData;

        private AnyBitmap cachedImage;
        private string cachedImageKey;
        private readonly Encoding textEncoding = Encoding.UTF8;

        private const int DefaultFontSize = 14;
        private const int DefaultTextMargin = 40;
        private const int DefaultPadding = 8;
        private const int MinimumDimension = 1;

        private readonly int resolution;
        private const double InchesPerMeter = 39.3701;

        private readonly int pixelsPerMeter;
        private int advancedValueA;
        private int advancedValueB;
        private const double DefaultScale = 0.2;
        private const int MaxPixelWidth = 1000;
        private const int MaxPixelHeight = 1000;
        private const double MaxDimension = 1000d;
        private const double MinDimension = 1d;
        private const int QuietZonePercent = 100;
        internal GeneratedBarcode(orraqu data)
        {
            resolution = orrbkn.jcomog(46);
            pixelsPerMeter = orrbkn.jcomog(47);

            ygaqxa = new HashSet<BarcodeEncoding> {
            BarcodeEncoding.PDF417, BarcodeEncoding.QRCode, BarcodeEncoding.DataMatrix
            , BarcodeEncoding.QRCodeMicro
            , BarcodeEncoding.QRCodeWithLogo
            , BarcodeEncoding.GS1_128
            , BarcodeEncoding.GS1_Aztec
        };
            ygaqxe = new Dictionary<BarcodeEncoding, int> {
            {
                BarcodeEncoding.PDF417, orrbkn.jcomog(20)
            },
            {BarcodeEncoding.QRCode, orrbkn.jcomog(53)},
            {BarcodeEncoding.DataMatrix, orrbkn.jcomog(53)},
            {BarcodeEncoding.QRCodeWithLogo,
            orrbkn.jcomog(20)}
        };
            ygaqxf = new Dictionary<BarcodeEncoding, int> {
            {
                BarcodeEncoding.PDF417,
                orrbkn.jcomog(55)
            },
            {BarcodeEncoding.QRCode, orrbkn.jcomog(56)},
            {BarcodeEncoding.DataMatrix, orrbkn.jcomog(34)},
            {BarcodeEncoding.QRCodeWithLogo, orrbkn.jcomog(55)}
        };
            ygaqxg = new List<BarcodeEncoding>() { BarcodeEncoding.DataMatrix, BarcodeEncoding.QRCodeWithLogo };
            ygaqxh = new List<BarcodeEncoding>() { BarcodeEncoding.DataMatrix, BarcodeEncoding.QRCodeWithLogo };
            ygaqxi = new List<BarcodeEncoding>
        {
            BarcodeEncoding.PDF417
            , BarcodeEncoding.QRCode
            , BarcodeEncoding.Aztec
            , BarcodeEncoding.Pdf417
            , BarcodeEncoding.Pdf417WithTruncation
            , BarcodeEncoding.PDF417_Compact
            , BarcodeEncoding.DataMatrix
            , BarcodeEncoding.QRCodeWithLogo
        };
            License.cipwmn(null);

            barcodeData = data;
            // The values set in the field initialisers above are overwritten here from the barcode
            // data. pixelsPerMeter is recomputed from the new resolution, so it has to come after
            // this line.
            resolution = barcodeData.avcayg;
            pixelsPerMeter = (int)(resolution * orrbkn.jcomoj(7));
            // This runs after barcodeData is assigned because GetFormattedValue reads Value and
            // BarcodeType, and both read barcodeData. For Code128GS1 the stored text is replaced
            // with the output of Code128GS1Parser.Format.
            barcodeData.qsnceb = GetFormattedValue();
            rftofd();
        }
        private string? GetRenderKey() => barcodeData.ToString();
        private string? GetFormattedValue()
        {
            if (BarcodeType == BarcodeEncoding.Code128GS1)
                return Code128GS1Parser.Format(this.Value);
            else
                return this.Value;
        }
        internal SImage GetRenderedImage()
        {
            // The cached image is returned only when the stored key is set and matches the
            // current render key. Otherwise the image is rendered again, and so is the first
            // call, because cachedImage is still null then.
            if (!string.IsNullOrWhiteSpace(cachedImageKey) && GetRenderKey() == cachedImageKey)
                if (cachedImage != null)
                    return (SImage)cachedImage;
            // Rendering and storing the key happen together, so the cached image and
            // cachedImageKey always come from the same call. The render key is the string form of
            // barcodeData.
            cachedImage = rftofe();
            cachedImageKey = GetRenderKey();
            return (SImage)cachedImage;
        }

        #region Export and access data methods


        /// <summary>
        /// Returns the barcode image (with annotation text when enabled for the barcode type).
        /// Skips the need to deal with a Microsoft System.Drawing dependency.
        /// </summary>
        public AnyBitmap ToBitmap()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ImageCopy;
        }

        /// <summary>
        /// Returns the barcode image (with annotation text when enabled for the barcode type).
        /// Skips the need to deal with a Microsoft System.Drawing dependency.
        /// </summary>
        public AnyBitmap ToImage()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ImageCopy;
        }


        /// <summary>
        /// Returns the barcode image and annotation (with annotation text when enabled for the barcode type).
        /// Skips the need to deal with a Microsoft System.Drawing dependency.
        /// </summary>
        public AnyBitmap Image
        {
            get
            {
                orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
                return ImageCopy;
            }
        }


        /// <summary>
        /// Returns the barcode image (with annotation text when enabled for the barcode type)
        /// as a MemoryStream
        /// </summary>
        public MemoryStream ToStream()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportStream(AnyBitmap.ImageFormat.Png);
        }

        /// <summary>
        /// Returns the barcode image (with annotation text when enabled for the barcode type)
        /// as a MemoryStream
        /// </summary>
        /// <param name="imageFormat">The image format to export the barcode in (Bmp, Png, Jpeg, Gif, Tiff)</param>
        public MemoryStream ToStream(AnyBitmap.ImageFormat imageFormat)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { imageFormat });
            return ExportStream(imageFormat);
        }

        /// <summary>
        /// The returned stream is not rewound here, and the caller owns it and disposes it.
        /// </summary>
        private MemoryStream ExportStream(AnyBitmap.ImageFormat format = AnyBitmap.ImageFormat.Jpeg)
        {
            var msBarcodeImage = new MemoryStream();
            // A clone of the cached image is passed in, so the export cannot change the cached
            // image.
            orraqx.yailyh(msBarcodeImage, GetRenderedImage().Clone(), format, orrbkn.jcomog(11));
            return msBarcodeImage;
        }

        /// <summary>
        /// <para>Returns the decoded (readable) contents as a C# string</para>
        /// C# strings are always Unicode Encoded
        /// </summary>
        public override string ToString()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return Value;
        }


        /// <summary>
        /// Callers always get their own clone. Disposing or changing a returned image does not
        /// touch the cached image.
        /// </summary>
        private SImage ImageCopy => (SImage)GetRenderedImage().Clone();
        private SImage ImageClone => GetRenderedImage().Clone();

        /// <summary>
        /// The barcodes width in pixels.
        /// </summary>
        public int Width => ImageClone.Width;

        /// <summary>
        /// The barcodes height in pixels.
        /// </summary>
        public int Height => ImageClone.Height;
        internal int AdvancedValueA
        {
            get
            {
                return advancedValueA;
            }
            set
            {
                advancedValueA = value;
            }
        }
        internal int AdvancedValueB
        {
            get
            {
                return advancedValueB;
            }
            set
            {
                advancedValueB = value;
            }
        }


        /// <summary>
        /// <para>Returns the decoded (readable) contents as a C# string</para>
        /// C# strings are always Unicode Encoded
        /// </summary>
        public string? Value => barcodeData.qsnceb ?? (barcodeData.avcaxz != null ? textEncoding.GetString(barcodeData.avcaxz) : null);

        /// <summary>
        /// <para>Returns the decoded (readable) contents as a byte array.</para>
        /// Useful when the barcode does not contain Unicode Encoded Text
        /// </summary>
        public byte[]? BinaryValue => barcodeData.avcaxz ?? textEncoding.GetBytes(barcodeData.qsnceb);

        /// <summary>
        /// Returns the barcode image as data url with image base64 encoded. This image is
        /// to be displayed directly in an HTML img tag.
        /// </summary>
        public string ToDataUrl()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            string base64String = string.Empty;
            string returnString = string.Empty;
            using (var ms = new MemoryStream())
            {
                // The data URL always holds PNG data, whatever format the other exports use.
                orraqx.yailyh(ms, ImageClone, AnyBitmap.ImageFormat.Png, orrbkn.jcomog(11));

                base64String = Convert.ToBase64String(ms.ToArray());
                returnString = orrbkm.jcomod(36566) + base64String;
            }
            return returnString;
        }

        /// <summary>
        /// Returns the barcode image as an HTML img tag with embedded base64 Png data and twin bar width, height pixel sizes, and
        /// the decoded barcode Unicode value as ALT text.
        /// To be displayed directly in an HTML img tag.
        /// </summary>
        public string ToHtmlTag()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            // The value is HTML-encoded before it is placed in the tag. Width and Height each
            // clone the image again.
            return string.Format(orrbkm.jcomod(36537), ToDataUrl(), Width, Height, System.Net.WebUtility.HtmlEncode(Value));
        }

        /// <summary>
        /// Returns the decoded (readable) contents as a streamable binary object
        /// </summary>
        public Stream BinaryStream => new MemoryStream(BinaryValue);

        /// <summary>
        /// Verify the contents of the barcode.
        /// Passing an <paramref name="expected">expected value</paramref> is optional
        /// </summary>
        /// <param name="expected">optional expected value</param>
        public bool Verify(string expected = null)
        {
            // Only the first result read back from a copy of the image is checked. Slow scan mode
            // is used for this read.
            var readPng = BarcodeReader.Read(ImageClone, new BarcodeReaderOptions { ScanMode = BarcodeScanMode.Slow }).FirstOrDefault();
            if (readPng != null)
            {
                // A blank or whitespace expected value is ignored, and the check falls back to
                // comparing with this barcode's own value. A non-blank expected value decides
                // the result on its own.
                if (!string.IsNullOrWhiteSpace(expected))
                    return readPng.Value == expected;
                // The byte arrays are compared by reference, not by content, so in practice a
                // match comes from the string comparison.
                if (readPng.Value == Value || readPng.BinaryValue == BinaryValue)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// <para>Returns the type of Barcode.</para>
        /// </summary>
        public BarcodeEncoding BarcodeType => barcodeData.avcayk;

        /// <summary>
        /// Missing parent directories are created before the file is written, and an existing file
        /// is overwritten.
        /// </summary>
        internal void WriteToFile(string filePath, byte[] data)
        {
            try
            {
                var fileInfo = new FileInfo(filePath);
                fileInfo.Directory.Create();
                File.WriteAllBytes(fileInfo.FullName, data);
            }
            catch (Exception)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllBytes(filePath, data);
            }
        }

        /// <summary>
        /// Writes the barcode as a PDF file at the given path. This file will only contain the barcode and the
        /// value as the text. Does not preserve the original file if this GeneratedBarcode was created from a barcode reading
        /// operation.
        /// </summary>
        /// <param name="filePath">The path to write the .pdf file to.</param>
        /// <returns>This GeneratedBarcode object to keep the syntax pattern</returns>
        public GeneratedBarcode SaveAsPdf(string filePath)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { filePath });
            WriteToFile(filePath, rftofa());
            return this;

        }

        /// <summary>
        /// Writes the barcode as a Png file at the given path. This file will only contain the barcode and the
        /// value as the text. Does not preserve the original file if this GeneratedBarcode was created from a barcode reading
        /// operation.
        /// </summary>
        /// <param name="filePath">The path to write the .png file to.</param>
        /// <returns>This GeneratedBarcode object to keep the syntax pattern</returns>
        public GeneratedBarcode SaveAsPng(string filePath)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { filePath });
            WriteToFile(filePath, ExportImageBytes(AnyBitmap.ImageFormat.Png));
            return this;
        }

        private byte[] ExportImageBytes(AnyBitmap.ImageFormat format = AnyBitmap.ImageFormat.Jpeg)
        {
            return ((AnyBitmap)ImageClone).ExportBytes(format, orrbkn.jcomog(11));
        }

        /// <summary>
        /// This builds an uncompressed, one bit per pixel BMP by hand: a file header, an info
        /// header, a two-entry colour table, then the packed rows.
        /// </summary>
        private byte[] Export1BppBitmap()

        {
            // Bitmap is black and white
            // https://www.fileformat.info/format/wmf/egff.htm

            using (var bitmap = ImageClone)
            {
                int Width = bitmap.Width;
                // Each BMP pixel row is padded to a multiple of 4 bytes, and one bit per pixel
                // needs ceil(Width / 8) bytes. Rounding up to 32 pixels and multiplying by 4 gives
                // exactly that padded size per row. For example, Width 100
                // gives ((100 + 31) / 32) * 4 = 16 bytes, where 13 would be needed.
                int Stride = ((Width + 31) / 32) * 4;
                int imgsize = Stride * bitmap.Height;

                using (var ms = new MemoryStream())
                using (var wr = new BinaryWriter(ms))
                {

                    // 62 bytes are the 14-byte file header, the 40-byte info header and the two
                    // 4-byte colour table entries written below. The pixel offset and the file
                    // size both depend on this total, so changing any header field means changing
                    // this number.
                    int headersize = 62;

                    int filesize = headersize + imgsize;


                    wr.Write((byte)'B');
                    wr.Write((byte)'M');


                    //BitmapFileHeader
                    wr.Write(filesize);//Size in bytes
                    wr.Write((ushort)0);//reserved
                    wr.Write((ushort)0);//reserved
                    wr.Write(headersize);//pixel array starts here

                    //Info header
                    wr.Write((UInt32)40);//Header size
                    wr.Write(Width);//biWidth
                    // A negative height marks the rows as stored top-down, which matches the loop
                    // below writing row y at offset y * Stride, starting from the top row.
                    wr.Write(-bitmap.Height);//biHeight top down
                    wr.Write((ushort)1);//biPlanes
                    wr.Write((ushort)1);//biBitCount
                    wr.Write((UInt32)0);//compression- None

                    wr.Write(imgsize);//Can set to zero for uncompressed
                    wr.Write(pixelsPerMeter);//biXPelsPerMeter
                    wr.Write(pixelsPerMeter);//biYPelsPerMeter
                    // Exactly two palette entries follow. Index 0 is white and index 1 is black,
                    // so a set bit draws a black pixel.
                    wr.Write((UInt32)2);//biClrUsed
                    wr.Write((UInt32)0);//biClrImportant

                    //Color table, black and white
                    wr.Write(new byte[] { 255, 255, 255, 0 });
                    wr.Write(new byte[] { 0, 0, 0, 0 });

                    //Write pixel rows
                    byte[] imgbytes = new byte[imgsize];
                    // The image is reduced to black and white first, and the loop below sets a bit
                    // for pixels with alpha above zero and a dark colour. Such pixels become
                    // palette index 1.
                    bitmap.Mutate(b => b.BlackWhite());

                    bitmap.ProcessPixelRows(accessor =>
                    {
                        for (int y = 0; y < accessor.Height; y++)
                        {
                            int bufferPos = y * Stride;
                            int dstIdx = 0;
                            // Pixels are packed from the most significant bit down, so the
                            // leftmost pixel of each byte goes in 0x80.
                            int bitmask = 0x80;
                            Span<Rgba32> pixelRow = accessor.GetRowSpan(y);
                            for (int x = 0; x < accessor.Width; x++)
                            {
                                var p = pixelRow[x];
                                if (p.A > 0 && p.R < 128) imgbytes[bufferPos + dstIdx] |= (byte)bitmask;
                                // With bitmask starting at 0x80, shifting right walks through 0x40
                                // down to 0x01. Shifting 0x01 right gives 0 and shifting it left
                                // by 7 gives 0x80, so the mask wraps back to 0x80 after eight
                                // pixels. Once it returns to 0x80 the next byte in the row is
                                // used.
                                bitmask = ((bitmask >> 1) | (bitmask << 7)) & 0xFF; //ror
                                if (bitmask == 0x80) dstIdx++;
                            }
                        }
                    });

                    wr.Write(imgbytes);

                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// <para>Returns the PNG formatted image.</para>
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] ToPngBinaryData()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportImageBytes(AnyBitmap.ImageFormat.Png);
        }

        /// <summary>
        /// <para>Returns the binary formatted image in 1 bit per pixel format.</para>
        /// </summary>
        /// <returns></returns>
        public byte[] To1BppBinaryData()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return Export1BppBitmap();
        }

        /// <summary>
        /// <para>Returns an Ironsoftware.Drawing.AnyBitmap image in 1 bit per pixel format.</para>
        /// </summary>
        public AnyBitmap To1BppImage()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return new AnyBitmap(Export1BppBitmap());
        }
        /// <summary>
        /// <para>Returns the MemoryStream for the Png image.</para>
        /// </summary>
        public MemoryStream ToPngStream()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportStream(AnyBitmap.ImageFormat.Png);
        }

        /// <summary>
        /// Writes the barcode as a Jpeg file at the given path. This file will only contain the barcode and the
        /// value as the text. Does not preserve the original file if this GeneratedBarcode was created from a barcode reading
        /// operation.
        /// </summary>
        /// <param name="filePath">The path to write the .Jpeg file to.</param>
        /// <returns>This GeneratedBarcode object to keep the syntax pattern</returns>
        public GeneratedBarcode SaveAsJpeg(string filePath)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { filePath });
            WriteToFile(filePath, ExportImageBytes(AnyBitmap.ImageFormat.Jpeg));
            return this;
        }

        /// <summary>
        /// <para>Returns the Jpeg formatted image.</para>
        /// </summary>
        public byte[] ToJpegBinaryData()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportImageBytes(AnyBitmap.ImageFormat.Jpeg);
        }

        /// <summary>
        /// <para>Returns the MemoryStream for the Jpeg image.</para>
        /// </summary>
        public MemoryStream ToJpegStream()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportStream(AnyBitmap.ImageFormat.Jpeg);
        }

        /// <summary>
        /// Writes the barcode as a Tiff file at the given path. This file will only contain the barcode and the
        /// value as the text. Does not preserve the original file if this GeneratedBarcode was created from a barcode reading
        /// operation.
        /// </summary>
        /// <param name="filePath">The path to write the .tiff file to.</param>
        /// <returns>This GeneratedBarcode object to keep the syntax pattern</returns>
        public GeneratedBarcode SaveAsTiff(string filePath)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { filePath });
            WriteToFile(filePath, ExportImageBytes(AnyBitmap.ImageFormat.Tiff));
            return this;
        }

        /// <summary>
        /// <para>Returns the Tiff formatted image.</para>
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] ToTiffBinaryData()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportImageBytes(AnyBitmap.ImageFormat.Tiff);
        }

        /// <summary>
        /// <para>Returns the MemoryStream for the Tiff image.</para>
        /// </summary>
        public MemoryStream ToTiffStream()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportStream(AnyBitmap.ImageFormat.Tiff);
        }

        /// <summary>
        /// Writes the barcode as a Gif file at the given path. This file will only contain the barcode and the
        /// value as the text. Does not preserve the original file if this GeneratedBarcode was created from a barcode reading
        /// operation.
        /// </summary>
        /// <param name="filePath">The path to write the .gif file to.</param>
        /// <returns>This GeneratedBarcode object to keep the syntax pattern</returns>
        public GeneratedBarcode SaveAsGif(string filePath)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { filePath });
            WriteToFile(filePath, ExportImageBytes(AnyBitmap.ImageFormat.Gif));
            return this;
        }

        /// <summary>
        /// <para>Returns the Gif formatted image.</para>
        /// </summary>
        public byte[] ToGifBinaryData()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportImageBytes(AnyBitmap.ImageFormat.Gif);
        }

        /// <summary>
        /// <para>Returns the MemoryStream for the Gif image.</para>
        /// </summary>
        public MemoryStream ToGifStream()
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), Array.Empty<object>());
            return ExportStream(AnyBitmap.ImageFormat.Gif);
        }

        /// <summary>
        /// Writes the barcode as a Windows bitmap (.bmp) file at the given path. This file will only contain the barcode and the
        /// value as the text. Does not preserve the original file if this GeneratedBarcode was created from a barcode reading
        /// operation.
        /// </summary>
        /// <param name="filePath">The path to write the .bmp file to.</param>
        /// <returns>This GeneratedBarcode object to keep the syntax pattern</returns>
        public GeneratedBarcode SaveAsWindowsBitmap(string filePath)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { filePath });
            WriteToFile(filePath, ExportImageBytes(AnyBitmap.ImageFormat.Bmp));
            return this;
        }

        /// <summary>
        /// Writes the barcode as a 1BPP bitmap file at the given path. This is a smaller version of the bitmap that is more apt for file size
        /// but less for big image prints.  This file will only contain the barcode and the
        /// value as the text. Does not preserve the original file if this GeneratedBarcode was created from a barcode reading
        /// operation.
        /// </summary>
        /// <param name="filePath">The path to write the .bmp file to.</param>
        /// <returns>This GeneratedBarcode object to keep the syntax pattern</returns>
        public GeneratedBarcode SaveAs1BppBitmap(string filePath)
        {
            orrbcd.acfxgt(MethodBase.GetCurrentMethod(), new object[] { filePath });
            // This goes through To1BppBinaryData, so the call runs through that method as well as
            // this one.
            byte[] data = To1BppBinaryData();
            WriteToFile(filePath, data);
            return this;
        }
        #endregion

    }
}
