/*
 * Renders a ZXing BitMatrix into a Bgra32 WriteableBitmap by enlarging each module to a square
 * block of pixels. Colors and font settings are instance properties that the constructor fills
 * with defaults. The options overload works out the output size and a whole-number scale, and
 * decides whether room for text is held back. It then fills one int buffer row by row, with scaled
 * modules first, then right padding, then bottom padding, and writes the buffer to the bitmap
 * once. The short overload hands this work on with no options.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZXing.Common;
using DrabeRelCode;
namespace DrabeRelCode.Extensions
{
    internal sealed class WriteableBitmapImageGenerator : AbstractResultToImageGenerator<WriteableBitmap>
    {
        /// <summary>
        /// Created once and shared as the starting FontFamily for every instance.
        /// </summary>
        private static readonly FontFamily DefaultFontFamily = new FontFamily("Arial");

        /// <summary>
        /// Gets or sets the color of the barcode.
        /// </summary>
        public Color ForegroundColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        public Color BackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the family of the font for metadata.
        /// </summary>
        public FontFamily FontFamily { get; set; }

        /// <summary>
        /// Gets or sets the size of the font for metadata.
        /// </summary>
        public double FontSize { get; set; }

        /// <summary>
        /// Gets or sets the font's stretch.
        /// </summary>
        public FontStretch FontStretch { get; set; }

        /// <summary>
        /// Gets or sets the style of the font for metadata.
        /// </summary>
        public FontStyle FontStyle { get; set; }

        /// <summary>
        /// Gets or sets the weight of the font for metadata.
        /// </summary>
        public FontWeight FontWeight { get; set; }

        /// <summary>
        /// Defaults give black modules on a white background with a normal Arial font at size 12.
        /// </summary>
        public WriteableBitmapImageGenerator()
        {
            ForegroundColor = Colors.Black;
            BackgroundColor = Colors.White;
            FontFamily = DefaultFontFamily;
            FontSize = 12;
            FontStretch = FontStretches.Normal;
            FontStyle = FontStyles.Normal;
            FontWeight = FontWeights.Normal;
        }

        public WriteableBitmap CreateDrawing(BitMatrix matrix, ZXing.BarcodeFormat barcodeFormat, string contents)
        {
            // With null options the bitmap stays at the matrix size, with one pixel per module.
            return CreateDrawing(matrix, barcodeFormat, contents, null);
        }
        
        public WriteableBitmap CreateDrawing(BitMatrix matrix, ZXing.BarcodeFormat barcodeFormat, string contents, EncodingOptions options)
        {
            int WidthResult = matrix.Width;
            int HeightResult = matrix.Height;

            // Text is wanted when options are null, or when they are present and do not ask for a
            // pure barcode.
            bool renderMetadata = options == null || !options.PureBarcode;
            // Only non-empty contents in one of nine linear formats qualify, so a QR code never
            // does.
            bool supportsMetadata = !string.IsNullOrEmpty(contents) && (barcodeFormat.Equals(ZXing.BarcodeFormat.CODE_39) || barcodeFormat.Equals(ZXing.BarcodeFormat.CODE_128)
                || barcodeFormat.Equals(ZXing.BarcodeFormat.CODE_93) || barcodeFormat.Equals(ZXing.BarcodeFormat.EAN_8) || barcodeFormat.Equals(ZXing.BarcodeFormat.EAN_13)
                || barcodeFormat.Equals(ZXing.BarcodeFormat.CODABAR) || barcodeFormat.Equals(ZXing.BarcodeFormat.ITF) || barcodeFormat.Equals(ZXing.BarcodeFormat.UPC_A)
                 || barcodeFormat.Equals(ZXing.BarcodeFormat.UPC_E));
            bool showText = renderMetadata && supportsMetadata;

            const int textRowHeight = 16;

            // When text would be shown, 16 rows come off the matrix rows that the loops scale, and
            // the bottom padding starts 16 rows higher.
            int textRows = showText == true ? textRowHeight : 0;
            int pixelSize = 1;

            // Options can only enlarge the output and never shrink it below the matrix size.
            if (options != null)
            {
                if (options.Width > WidthResult)
                    WidthResult = options.Width;

                if (options.Height > HeightResult)
                    HeightResult = options.Height;

                // The scale is the smaller of the two whole-number ratios, so modules stay square
                // and fit both ways; a 100x50 matrix at 350x200 gives min(3, 4) = 3.
                pixelSize = WidthResult / matrix.Width;
                if (pixelSize > HeightResult / matrix.Height)
                    pixelSize = HeightResult / matrix.Height;
            }

            WriteableBitmap bitMapResult = new WriteableBitmap(WidthResult, HeightResult, 96, 96, PixelFormats.Bgra32, null);

            // The buffer holds one int per pixel and is filled left to right and top to bottom
            // through counter.
            int[] colorBuffer = new int[WidthResult * HeightResult];

            // Bgra32 uses four bytes per pixel, so a row of 350 pixels spans 1400 bytes.
            var stride = WidthResult * 4;

            var bgColor = BackgroundColor;
            // The color is packed as ARGB in an int, which in little-endian memory is laid out as
            // B, G, R, A bytes to match Bgra32; opaque black becomes 0xFF000000.
            int BackGroundRgba = (bgColor.A << 24) | (bgColor.R << 16) | (bgColor.G << 8) | bgColor.B;

            var fgColor = ForegroundColor;
            int ForeGroundRgba = (fgColor.A << 24) | (fgColor.R << 16) | (fgColor.G << 8) | fgColor.B;

            int counter = 0;

            for (int y = 0; y < matrix.Height - textRows; y++)
            {
                // Each matrix row is repeated pixelSize times, and each module in it pixelSize
                // times across, so in the example 100 modules become 300 pixels and 50 background
                // pixels pad the right.
                for (int yPadding = 0; yPadding < pixelSize; yPadding++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        int color = matrix[x, y] ? ForeGroundRgba : BackGroundRgba;

                        for (int xPadding = 0; xPadding < pixelSize; xPadding++)
                            colorBuffer[counter++] = color;
                    }
                    // Right Padding
                    for (int x = pixelSize * matrix.Width; x < WidthResult; x++)
                    {
                        colorBuffer[counter++] = BackGroundRgba;
                    }
                }
            }

            // Bottom Padding
            for (int y2p = matrix.Height * pixelSize - textRows; y2p < HeightResult; y2p++)
            {
                // Rows from the scaled matrix height down to HeightResult are filled with
                // background.
                for (int x = 0; x < WidthResult; x++)
                {
                    colorBuffer[counter++] = BackGroundRgba;
                }
            }

            // The whole buffer is copied in one call at offset 0, using the stride computed above.
            bitMapResult.WritePixels(new System.Windows.Int32Rect(0, 0, WidthResult, HeightResult), colorBuffer, stride, 0);

            return bitMapResult;
        }
    }
}
