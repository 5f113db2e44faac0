/*
 * Renders EAN-8, EAN-13, UPC-A and UPC-E barcodes as bitmaps with their digits printed in labels
 * under the bars, and hands every other format to the base OneDWriter. Render paints one column
 * per matrix column from row 0, tracks the first and last dark column, and then calls
 * FormattedText with the layout for the format. FormattedText uses PartitionText to cut the text
 * into label pieces, sizes each label in modules of the bar width, and draws it over a cleared
 * rectangle in the text band. Layout errors surface as ArgumentException.
 */
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    internal sealed class OneDBarCodeWriter : OneDWriter
    {
        /// <summary>
        /// Large labels use the selected font centred vertically in the text band; Small labels use
        /// a font at 0.8 of its size, aligned to the top of the band.
        /// </summary>
        private enum LabelStyle
        {
            Small,
            Large
        }

        /// <summary>
        /// Describes how a format's text is split and placed; the arrays are indexed in parallel,
        /// one entry per label, so they must all have the same length as Labels.
        /// </summary>
        private struct ColMetadata
        {
            // expected length of the text
            public int TextLength;

            // number of modules the bars are divided into
            public int Modules;

            // start index in the text of each label
            public int[] Labels;

            // text size of each label
            public LabelStyle[] Styles;

            // x offsets of labels in modules, -1 places the label left of the bars
            public int[] LabelOffsets;

            // widths of labels in modules, below 1 uses the measured text width
            public int[] LabelWidths;
        }

        // font used for rendering text
        private static readonly Font _defaultFont;

        // label layouts for each BarcodeFormat
        private ColMetadata Ean8Layout;
        private ColMetadata Ean13Layout;
        private ColMetadata UpcALayout;
        private ColMetadata UpcELayout;

        /// <summary>
        /// If the font cannot be created, the error is only traced and _defaultFont stays null, so
        /// text is skipped unless an instance font is set.
        /// </summary>
        static OneDBarCodeWriter()
        {
            try
            {
                _defaultFont = new Font("Arial", 8);
            }
            catch (Exception e)
            {
                Trace.TraceError("Failed to find Arial font to output text: {0}", e.Message);
            }
        }

        /// <summary>
        /// The image is at least as large as the matrix and grows to the option width and height
        /// when those are larger; the bars are drawn from the left edge, not centred in the extra
        /// width.
        /// </summary>
        public override Bitmap Render(
            BitMatrix bMatrix,
            BarcodeFormat f,
            string bText,
            EncodingOptions bOptions)
        {
            switch (f)
            {
                case BarcodeFormat.EAN_13:
                case BarcodeFormat.EAN_8:
                case BarcodeFormat.UPC_A:
                case BarcodeFormat.UPC_E:
                    break;
                default:
                    return base.Render(bMatrix, f, bText, bOptions);
            }

            Brush backgroundBrush = new SolidBrush(Background);
            Brush foregroundBrush = new SolidBrush(Foreground);

            int bWidth = bMatrix.Width;
            int bHeight = bMatrix.Height;
            int colMinX = bWidth;
            int colMaxX = 0;

            // The instance font wins; the static Arial font is only a fallback.
            Font selectedFont = defaultFont ?? _defaultFont;

            // Text needs a font, non-empty text, and either no options or PureBarcode turned off.
            bool drawText = selectedFont != null && (bOptions == null || bOptions.PureBarcode == false) && !string.IsNullOrEmpty(bText);

            if (bOptions != null)
            {
                if (bOptions.Width > bWidth)
                {
                    bWidth = bOptions.Width;
                }
                if (bOptions.Height > bHeight)
                {
                    bHeight = bOptions.Height;
                }
            }

            Bitmap image = new Bitmap(bWidth, bHeight);
            var graphics = Graphics.FromImage(image);
            graphics.Clear(Background);

            int textHeight = 0;
            int textOffset = 0;

            if (drawText)
            {
                // Height is measured with a 45-pixel layout width, so wide text may wrap and yield
                // a taller band than a single line.
                SizeF metrics = graphics.MeasureString(bText, selectedFont, 45);
                textHeight = (int)(Math.Ceiling(metrics.Height));
                textOffset = bHeight - textHeight;
            }

            // Bars stop 0.8 of the text height above the bottom, so they reach into the top fifth
            // of the text band; for example, bHeight 100 and textHeight 20 give textOffset 80 and
            // colHeight 84. Labels later clear their own rectangles, so only bars between labels
            // keep that extra length.
            int colHeight = drawText ? (bHeight - (int)(0.8 * textHeight)) : bHeight;

            // Only row 0 of the matrix is read, since one-dimensional codes repeat the same
            // pattern in every row; colMinX and colMaxX end up as the first and last dark column,
            // which FormattedText uses as the bar span.
            for (int i = 0; i < bMatrix.Width - 1; i++)
            {
                if (bMatrix[i, 0])
                {
                    if (i < colMinX)
                        colMinX = i;
                    if (i > colMaxX)
                        colMaxX = i;
                    graphics.FillRectangle(foregroundBrush, i, 0, 1, colHeight);
                }
                else
                {
                    graphics.FillRectangle(backgroundBrush, i, 0, 1, colHeight);
                }
            }

            // Without text, the bars fill the whole height and the image is returned as is.
            if (!drawText)
                return image;

            switch (f)
            {
                case BarcodeFormat.EAN_8:
                    {
                        FormattedText(
                            graphics,
                            bText,
                            Ean8Layout,
                            selectedFont,
                            colMinX,
                            colMaxX,
                            textOffset,
                            textHeight
                        );
                        break;
                    }
                case BarcodeFormat.EAN_13:
                    {
                        FormattedText(
                            graphics,
                            bText,
                            Ean13Layout,
                            selectedFont,
                            colMinX,
                            colMaxX,
                            textOffset,
                            textHeight
                        );
                        break;
                    }
                case BarcodeFormat.UPC_A:
                    {
                        FormattedText(
                            graphics,
                            bText,
                            UpcALayout,
                            selectedFont,
                            colMinX,
                            colMaxX,
                            textOffset,
                            textHeight
                        );
                        break;
                    }
                case BarcodeFormat.UPC_E:
                    {
                        FormattedText(
                            graphics,
                            bText,
                            UpcELayout,
                            selectedFont,
                            colMinX,
                            colMaxX,
                            textOffset,
                            textHeight
                        );
                        break;
                    }
            }
            return image;
        }



        /// <summary>
        /// Always returns true when it finishes; a label that does not fit throws instead.
        /// </summary>
        private bool FormattedText(
            Graphics graphics,
            string barcodeText,
            ColMetadata metadata,
            Font selectedFont,
            int colMinX,
            int colMaxX,
            int offset,
            int textHeight)
        {
            Font drawFont = new Font(selectedFont.FontFamily, 0.8f * selectedFont.Size);

            string[] splitText = PartitionText(barcodeText, metadata);
            // Integer division, so a fractional module width is truncated; for example, a span
            // from 10 to 104 is 95 pixels, and with 95 modules that gives a module width of 1.
            int moduleWidth = (colMaxX - colMinX + 1) / metadata.Modules;
            Brush backgroundBrush = new SolidBrush(Background);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            Brush foregroundBrush = new SolidBrush(Foreground);
            for (int i = 0; i < metadata.Labels.Length; i++)
            {
                // print every single label
                int maxTextWidth;
                int textOffset;
                Font fontToUse;
                if (metadata.Styles[i] == LabelStyle.Large)
                {
                    fontToUse = selectedFont;
                    format.LineAlignment = StringAlignment.Center;
                }
                else
                {
                    fontToUse = drawFont;
                    format.LineAlignment = StringAlignment.Near;
                }
                var fontSize = graphics.MeasureString(splitText[i], fontToUse, int.MaxValue);

                // A left label is as wide as its measured text and ends exactly at the first bar;
                // it throws if that would start left of x = 0.
                if (metadata.LabelOffsets[i] == -1) // left of the bars
                {
                    maxTextWidth = (int)Math.Ceiling(fontSize.Width);
                    textOffset = colMinX - maxTextWidth;

                    if (textOffset < 0)
                    {
                        throw new ArgumentException("The specified column labels do not fit the size it requires");
                    }
                }
                else
                {
                    // Placed labels start LabelOffsets[i] modules after the first bar; their width
                    // is either the measured text width or LabelWidths[i] modules, and a fixed
                    // width narrower than the text throws.
                    if (metadata.LabelWidths[i] < 1) // automatic setting
                    {
                        maxTextWidth = (int)Math.Ceiling(fontSize.Width);
                    }
                    else
                    {
                        maxTextWidth = metadata.LabelWidths[i] * moduleWidth;
                    }
                    textOffset = colMinX + metadata.LabelOffsets[i] * moduleWidth;

                    if (maxTextWidth < fontSize.Width)
                    {
                        throw new ArgumentException("The specified column labels do not fit the size it requires");
                    }
                }

                // The band rectangle is cleared first so the bar tails drawn into the text band do
                // not show through the digits; the text is centred horizontally in it.
                RectangleF rect = new RectangleF(textOffset, offset, maxTextWidth, textHeight);
                graphics.FillRectangle(backgroundBrush, rect);
                graphics.DrawString(splitText[i], fontToUse, foregroundBrush, rect, format);
            }
            return true;
        }
        /// <summary>
        /// This function breaks the given text into pieces 
        /// according to metadata.
        /// </summary>
        /// <param name="barcodeText">
        /// The text to print.
        /// </param>
        /// <param name="metadata">
        /// Describes the way how it should be printed.
        /// </param>
        private string[] PartitionText(string barcodeText, ColMetadata metadata)
        {
            // A length mismatch gets one retry through PaddingZeroToHead, and a second mismatch
            // throws; in the message, {1} is the actual length and {0} the expected one.
            if (barcodeText.Length != metadata.TextLength) barcodeText = barcodeText.PaddingZeroToHead();
            if (barcodeText.Length != metadata.TextLength)
                throw new ArgumentException(
                    String.Format(
                    "The length of text you want to print ({1}) has to be equal to the length of labels ({0})",
                    metadata.TextLength,
                    barcodeText.Length)
                    );
            string[] ret = new string[metadata.Labels.Length];
            // Each label runs from its start index up to the next label's start, and the last runs
            // to the end of the text; for example, Labels {0, 1, 7} on a 13-character text give
            // pieces of 1, 6 and 6 characters. Start indices must be ascending for Substring to
            // succeed.
            for (int i = 0; i < metadata.Labels.Length; ++i)
            {
                if (i == metadata.Labels.Length - 1)
                {
                    ret[i] = barcodeText.Substring(metadata.Labels[i]);
                }
                else
                {
                    ret[i] = barcodeText.Substring(
                        metadata.Labels[i],
                        metadata.Labels[i + 1] - metadata.Labels[i]);
                }
            }
            return ret;
        }
    }
}
