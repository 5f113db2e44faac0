/*
 * Draws barcode bitmaps for four formats, each selected by a shyhmb.dpdmfl value, with
 * human-readable text rows under the bars; every other format goes to the base yrxpcl. yrxpcl
 * paints one column per matrix position from row 0, widening codeXStart and codeXEnd to cover the
 * dark columns it finds. It then hands the format's TextRowSpec to DrawTextRows, which calls
 * SplitText to cut the text at RowStarts and places each piece by columns. The static csFont is
 * the fallback font when hhenxl is null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using DrabeRelCode;
using ZXing;
using ZXing.Common;
#pragma warning disable 1591
namespace DrabeRelCode.Extensions
{
    internal sealed class ZxParser : shyhdl
    {
        /// <summary>
        /// Stays null if the static constructor's Font creation throws; then yrxpcl draws no text
        /// unless hhenxl supplies a font.
        /// </summary>
        private static readonly Font csFont;

        /// <summary>
        /// yrxpcl picks one of these four specs by format and passes it by value to DrawTextRows.
        /// </summary>
        private TextRowSpec textRowSpec1;
        private TextRowSpec textRowSpec2;
        private TextRowSpec textRowSpec3;
        private TextRowSpec textRowSpec4;

        private enum TextRowFont
        {
            /// <summary>
            /// Reduced font, text aligned to the top of the row.
            /// </summary>
            Small = 0,
            /// <summary>
            /// Full font, text centered vertically in the row.
            /// </summary>
            Regular = 1,
        }

        /// <summary>
        /// RowStarts, RowFonts, ColumnShifts and ColumnWidths are read with the same row index, so
        /// the last three need at least RowStarts.Length entries, and RowStarts must ascend within
        /// SymbolCount.
        /// </summary>
        private struct TextRowSpec
        {
            /// <summary>
            /// Number of symbols the text must have.
            /// </summary>
            public int SymbolCount;
            /// <summary>
            /// Number of columns the code width is divided into.
            /// </summary>
            public int ColumnCount;
            /// <summary>
            /// Start index in the text for each row.
            /// </summary>
            public int[] RowStarts;
            /// <summary>
            /// Font option for each row.
            /// </summary>
            public TextRowFont[] RowFonts;
            /// <summary>
            /// Column where each row starts; -1 places the row left of the code.
            /// </summary>
            public int[] ColumnShifts;
            /// <summary>
            /// Width of each row in columns.
            /// </summary>
            public int[] ColumnWidths;
        }

        /// <summary>
        /// A failed Font creation is caught and traced, so the type still initializes, leaving
        /// csFont null.
        /// </summary>
        static ZxParser()
        {
            try
            {
                csFont = new Font(shyhme.dpdmfv("", 60497), shyhmb.dpdmfn(66), FontStyle.Regular);
            }
            catch (Exception ex)
            {
                Trace.TraceError(shyhme.dpdmfv("", 63487), new object[1] { ex.Message });
            }
        }

        public override Bitmap yrxpcl(shyhiy matrix, BarcodeFormat format, string text, EncodingOptions options)
        {
            // Only these four formats get the text-row layout.
            if ((int)format != shyhmb.dpdmfl(51) && (int)format != shyhmb.dpdmfl(50) && (int)format != shyhmb.dpdmfl(46) && (int)format != shyhmb.dpdmfl(78))
            {
                return base.yrxpcl(matrix, format, text, options);
            }
            Brush backBrush = new SolidBrush(hhenxi);
            int width = matrix.tmupde;
            int height = matrix.tmupdf;
            // These start at fixed values and are only ever widened: codeXStart moves down to a
            // dark column left of it, and codeXEnd moves up to one right of it.
            int codeXStart = shyhmb.dpdmfl(245);
            int codeXEnd = shyhmb.dpdmfl(1425);
            Brush foreBrush = new SolidBrush(hhenxh);
            Font font = hhenxl ?? csFont;
            // Text is drawn only when a font exists, PureBarcode is off (or options is null) and
            // text is non-empty.
            bool drawText = font != null && ((options == null || !options.PureBarcode) && !string.IsNullOrEmpty(text));
            if (options != null)
            {
                // Options can only enlarge the bitmap beyond the matrix size, never shrink it;
                // extra pixels keep the Clear background.
                if (options.Width > width)
                {
                    width = options.Width;
                }
                if (options.Height > height)
                {
                    height = options.Height;
                }
            }
            Bitmap bitmap = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(hhenxi);
            // The measured height of a sample string sets the row height, and the text band is
            // placed so its bottom touches the bitmap's bottom.
            SizeF sizeF = graphics.MeasureString(shyhme.dpdmfv("", 63486), font, shyhmb.dpdmfl(45));
            int rowHeight = (int)Math.Ceiling(sizeF.Height);
            int textYStart = height - rowHeight;
            // With text, bars are shortened by a multiple of rowHeight so the text band below them
            // stays free.
            int barHeight = drawText ? height - (int)(shyhmb.dpdmfn(3) * rowHeight) : height;
            // Only row 0 of the matrix is read; each column becomes a one-pixel-wide,
            // barHeight-tall stripe.
            for (int x = 0; x < matrix.tmupde - 1; x++)
            {
                if (matrix[x, 0])
                {
                    if (x < codeXStart)
                    {
                        codeXStart = x;
                    }
                    if (x > codeXEnd)
                    {
                        codeXEnd = x;
                    }
                    graphics.FillRectangle(foreBrush, x, 0, 1, barHeight);
                }
                else
                {
                    graphics.FillRectangle(backBrush, x, 0, 1, barHeight);
                }
            }
            if (drawText)
            {
                if ((int)format == shyhmb.dpdmfl(50))
                {
                    DrawTextRows(graphics, text, textRowSpec1, font, codeXStart, codeXEnd, textYStart, rowHeight);
                }
                else if ((int)format == shyhmb.dpdmfl(51))
                {
                    DrawTextRows(graphics, text, textRowSpec2, font, codeXStart, codeXEnd, textYStart, rowHeight);
                }
                else if ((int)format == shyhmb.dpdmfl(46))
                {
                    DrawTextRows(graphics, text, textRowSpec3, font, codeXStart, codeXEnd, textYStart, rowHeight);
                }
                else if ((int)format == shyhmb.dpdmfl(78))
                {
                    DrawTextRows(graphics, text, textRowSpec4, font, codeXStart, codeXEnd, textYStart, rowHeight);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Returns true whenever no exception is thrown; a row that does not fit throws
        /// ArgumentException instead of being clipped.
        /// </summary>
        private bool DrawTextRows(Graphics graphics, string text, TextRowSpec textRowSpec, Font font, int codeXStart, int codeXEnd, int textYStart, int textHeight)
        {
            Font smallFont = new Font(font.FontFamily, shyhmb.dpdmfn(67) * font.Size);
            Brush backBrush = new SolidBrush(hhenxi);
            Brush foreBrush = new SolidBrush(hhenxh);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // Integer division drops the remainder: codeXStart 10 and codeXEnd 109 give a span of
            // 100, and with ColumnCount 7 columnWidth is 14.
            int columnWidth = (codeXEnd - codeXStart + 1) / textRowSpec.ColumnCount;
            string[] rows = SplitText(text, textRowSpec);
            for (int row = 0; row < textRowSpec.RowStarts.Length; row++)
            {
                Font rowFont;
                // Regular rows use the full font centered vertically; Small rows use the scaled
                // smallFont aligned to the top.
                if (textRowSpec.RowFonts[row] == TextRowFont.Regular)
                {
                    rowFont = font;
                    stringFormat.LineAlignment = StringAlignment.Center;
                }
                else
                {
                    rowFont = smallFont;
                    stringFormat.LineAlignment = StringAlignment.Near;
                }
                SizeF sizeF = graphics.MeasureString(rows[row], rowFont, shyhmb.dpdmfl(1575));
                int rowX;
                int rowWidth;
                // Shift -1 puts the row immediately left of codeXStart at its measured width, and
                // throws if that would start before x = 0.
                if (textRowSpec.ColumnShifts[row] == -1)
                {
                    rowWidth = (int)Math.Ceiling(sizeF.Width);
                    rowX = codeXStart - rowWidth;
                    if (rowX < 0)
                    {
                        throw new ArgumentException("Column shift is too big");
                    }
                }
                else
                {
                    // A width below 1 means the row takes its measured text width instead of a
                    // column count.
                    if (textRowSpec.ColumnWidths[row] < 1)
                    {
                        rowWidth = (int)Math.Ceiling(sizeF.Width);
                    }
                    else
                    {
                        rowWidth = textRowSpec.ColumnWidths[row] * columnWidth;
                    }
                    // With columnWidth 14 and shift 2, the row starts at codeXStart + 28.
                    rowX = codeXStart + textRowSpec.ColumnShifts[row] * columnWidth;
                    // Throws when the allotted columns are narrower than the measured text;
                    // measured-width rows always pass.
                    if (rowWidth < sizeF.Width)
                    {
                        throw new ArgumentException("Column shift is too big");
                    }
                }
                RectangleF layoutRectangle = new RectangleF(rowX, textYStart, rowWidth, textHeight);
                // Filling first clears the row's rectangle, so text sits on background colour even
                // where bars were painted.
                graphics.FillRectangle(backBrush, layoutRectangle);
                graphics.DrawString(rows[row], rowFont, foreBrush, layoutRectangle, stringFormat);
            }
            return true;
        }

        private string[] SplitText(string text, TextRowSpec textRowSpec)
        {
            // A length mismatch triggers one pass through shyhgl.xbcstu, then the length is
            // checked again.
            if (text.Length != textRowSpec.SymbolCount)
            {
                text = shyhgl.xbcstu(text);
            }
            if (text.Length != textRowSpec.SymbolCount)
            {
                throw new ArgumentException($"{textRowSpec.SymbolCount} symbols is expected but only {text.Length} symbols is");
            }
            // Each row runs from its start to the next row's start, and the last row runs to the
            // end; SymbolCount 13 with RowStarts {0, 1, 7} gives rows of 1, 6 and 6 symbols.
            string[] array = new string[textRowSpec.RowStarts.Length];
            for (int row = 0; row < textRowSpec.RowStarts.Length; row++)
            {
                if (row == textRowSpec.RowStarts.Length - 1)
                {
                    array[row] = text.Substring(textRowSpec.RowStarts[row]);
                }
                else
                {
                    array[row] = text.Substring(textRowSpec.RowStarts[row], textRowSpec.RowStarts[row + 1] - textRowSpec.RowStarts[row]);
                }
            }
            return array;
        }
    }
}
