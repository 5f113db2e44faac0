/*
 * Adapts barcode writing and reading to WPF imaging types. WriteableBitmapRenderer turns a
 * BitMatrix into a Bgra32 WriteableBitmap: it repeats each module in a square block of pixels and
 * fills the rest of the bitmap with the background colour. The writer classes only attach a
 * renderer, and the reader class only supplies a factory that builds a luminance source for each
 * bitmap. The renderer gets its numeric constants from ConstantTable by index.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class WriteableBitmapRenderer : IBarcodeRenderer<System.Windows.Media.Imaging.WriteableBitmap>
    {
        /// <summary>
        /// One instance is shared as the initial FontFamily of every renderer created.
        /// </summary>
        private static readonly System.Windows.Media.FontFamily DefaultFontFamily =
            new System.Windows.Media.FontFamily(StringCipher.Decrypt("", 60743));

        private System.Windows.Media.Color barColor;
        private System.Windows.Media.Color backColor;
        private System.Windows.Media.FontFamily fontFamily;
        private double fontSize;
        private System.Windows.FontStretch fontStretch;
        private System.Windows.FontStyle fontStyle;
        private System.Windows.FontWeight fontWeight;

        public System.Windows.Media.Color BarColor
        {
            get
            {
                return barColor;
            }
            set
            {
                barColor = value;
            }
        }

        public System.Windows.Media.Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }

        public System.Windows.Media.FontFamily FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;
            }
        }

        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        public System.Windows.FontStretch FontStretch
        {
            get
            {
                return fontStretch;
            }
            set
            {
                fontStretch = value;
            }
        }

        public System.Windows.FontStyle FontStyle
        {
            get
            {
                return fontStyle;
            }
            set
            {
                fontStyle = value;
            }
        }

        public System.Windows.FontWeight FontWeight
        {
            get
            {
                return fontWeight;
            }
            set
            {
                fontWeight = value;
            }
        }
        /// <summary>
        /// New renderers start with black bars on white and normal font stretch, style and weight;
        /// the font size comes from double table entry 98.
        /// </summary>
        public WriteableBitmapRenderer()
        {
            BarColor = System.Windows.Media.Colors.Black;
            BackColor = System.Windows.Media.Colors.White;
            FontFamily = DefaultFontFamily;
            FontSize = ConstantTable.GetDouble(98);
            FontStretch = System.Windows.FontStretches.Normal;
            FontStyle = System.Windows.FontStyles.Normal;
            FontWeight = System.Windows.FontWeights.Normal;
        }

        /// <summary>
        ///     writes the bit wise barcode to System.Windows.Media.Imaging.WriteableBitmap
        /// </summary>
        public System.Windows.Media.Imaging.WriteableBitmap Render(BitMatrix matrix, ZXing.BarcodeFormat format, string content)
        {
            // With null options, neither PureBarcode nor a size override applies, so the output
            // keeps the matrix size and pixelSize keeps its table default.
            return Render(matrix, format, content, null);
        }

        /// <summary>
        ///     writes the bit wise barcode to System.Windows.Media.Imaging.WriteableBitmap
        /// </summary>
        public System.Windows.Media.Imaging.WriteableBitmap Render(BitMatrix matrix, ZXing.BarcodeFormat format
            , string content, ZXing.Common.EncodingOptions options)
        {
            int width = matrix.Width;
            int height = matrix.Height;

            int withText;
            // Text is considered only when PureBarcode is off or options are null, and the content
            // is not empty. If the format's numeric value equals one of the eight listed entries,
            // withText takes entry 2. Otherwise it is 1 only for the format equal to entry 58, and
            // 0 for any other. With no text, it takes entry 3.
            if ((options == null || !options.PureBarcode) && !string.IsNullOrEmpty(content))
            {
                int formatValue = (int)format;
                if (formatValue != ConstantTable.GetInt32(10) && formatValue != ConstantTable.GetInt32(74) &&
                    formatValue != ConstantTable.GetInt32(51) && formatValue != ConstantTable.GetInt32(50) &&
                    formatValue != ConstantTable.GetInt32(9) && formatValue != ConstantTable.GetInt32(17) &&
                    formatValue != ConstantTable.GetInt32(46) && formatValue != ConstantTable.GetInt32(79))
                {
                    withText = formatValue == ConstantTable.GetInt32(58) ? 1 : 0;
                }
                else
                {
                    withText = ConstantTable.GetInt32(2);
                }
            }
            else
            {
                withText = ConstantTable.GetInt32(3);
            }

            // emptyArea is the number of matrix rows left out of the copy loop, and it is also
            // subtracted from where the background fill starts.
            int emptyArea = withText != 0 ? ConstantTable.GetInt32(74) : ConstantTable.GetInt32(3);
            int pixelSize = ConstantTable.GetInt32(2);

            if (options != null)
            {
                if (options.Width > width)
                {
                    width = options.Width;
                }
                if (options.Height > height)
                {
                    height = options.Height;
                }
                // The scale is an integer, the smaller of the horizontal and vertical ratios, so
                // blocks stay square. A 100x50 matrix with options of 250x200 gives 2 and 4, so
                // pixelSize is 2. Options smaller than the matrix leave width at matrix size and
                // give a ratio of 1.
                pixelSize = width / matrix.Width;
                if (pixelSize > height / matrix.Height)
                {
                    pixelSize = height / matrix.Height;
                }
            }

            System.Windows.Media.Color bar = BarColor;
            // Packs the four channel bytes of each colour into one int, so a single array element
            // is written per pixel.
            int barArgb = bar.A << ConstantTable.GetInt32(105) | bar.R << ConstantTable.GetInt32(74) |
                          bar.G << ConstantTable.GetInt32(4) | bar.B;
            System.Windows.Media.Color back = BackColor;
            int backArgb = back.A << ConstantTable.GetInt32(105) | back.R << ConstantTable.GetInt32(74) |
                           back.G << ConstantTable.GetInt32(4) | back.B;

            // The buffer holds width*height ints, and offset advances strictly in row-major order,
            // so the loops below must write exactly one value per pixel, in order.
            var pixels = new int[width * height];
            var bitmap = new System.Windows.Media.Imaging.WriteableBitmap(width, height,
                ConstantTable.GetDouble(173), ConstantTable.GetDouble(173),
                System.Windows.Media.PixelFormats.Bgra32, null);
            int stride = width * ConstantTable.GetInt32(10);
            int offset = ConstantTable.GetInt32(3);

            // Each kept matrix row is emitted pixelSize times, and within it each module is
            // repeated pixelSize times across.
            for (int y = ConstantTable.GetInt32(3); y < matrix.Height - emptyArea; y += ConstantTable.GetInt32(2))
            {
                for (int repeatY = ConstantTable.GetInt32(3); repeatY < pixelSize; repeatY += ConstantTable.GetInt32(2))
                {
                    for (int x = ConstantTable.GetInt32(3); x < matrix.Width; x += ConstantTable.GetInt32(2))
                    {
                        int pixel = matrix[x, y] ? barArgb : backArgb;
                        for (int repeatX = ConstantTable.GetInt32(3); repeatX < pixelSize; repeatX += ConstantTable.GetInt32(2))
                        {
                            pixels[offset] = pixel;
                            offset += ConstantTable.GetInt32(2);
                        }
                    }
                    // other spacing than needed for 1D barcode 
                    for (int x = pixelSize * matrix.Width; x < width; x += ConstantTable.GetInt32(2))
                    {
                        pixels[offset] = backArgb;
                        offset += ConstantTable.GetInt32(2);
                    }
                }
            }

            // Fills every row after the scaled matrix rows up to the bitmap height with
            // background.
            for (int row = matrix.Height * pixelSize - emptyArea; row < height; row += ConstantTable.GetInt32(2))
            {
                for (int x = ConstantTable.GetInt32(3); x < width; x += ConstantTable.GetInt32(2))
                {
                    pixels[offset] = backArgb;
                    offset += ConstantTable.GetInt32(2);
                }
            }

            // The whole buffer is written in one call, using the stride computed earlier from the
            // width.
            bitmap.WritePixels(new System.Windows.Int32Rect(ConstantTable.GetInt32(3), ConstantTable.GetInt32(3), width, height),
                               pixels, stride, ConstantTable.GetInt32(3));
            return bitmap;
        }
    }

    internal sealed partial class BitmapSourceBarcodeReader : BarcodeReader<System.Windows.Media.Imaging.BitmapSource>
    {
        public BitmapSourceBarcodeReader()
            : this(null,
                CreateLuminanceSource,
                null)
        {
        }

        /// <summary>
        /// Wraps each BitmapSource in a BitmapSourceLuminanceSource; the reader's constructor
        /// passes it to the base constructor between two null arguments.
        /// </summary>
        private static readonly Func<System.Windows.Media.Imaging.BitmapSource, LuminanceSource> CreateLuminanceSource =
            bitmap => new BitmapSourceLuminanceSource(bitmap);
    }

    internal sealed class WriteableBitmapBarcodeWriter : BarcodeWriter<System.Windows.Media.Imaging.WriteableBitmap>
    {
        public WriteableBitmapBarcodeWriter()
        {
            // Barcodes written by this writer go through WriteableBitmapRenderer via the Renderer
            // property.
            Renderer = new WriteableBitmapRenderer();
        }
    }

    internal sealed class GeometryBarcodeWriter : BarcodeWriter<System.Windows.Media.Geometry>
    {
        public GeometryBarcodeWriter()
        {
            Renderer = new GeometryRenderer();
        }
    }
}
