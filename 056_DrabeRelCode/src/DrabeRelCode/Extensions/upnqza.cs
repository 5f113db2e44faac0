/*
 * Renders a barcode matrix as a Bitmap for four chosen barcode formats and passes every other
 * format to the base wybqnf. For those four formats it paints one column per module from a single
 * row of the source matrix. While painting it records the leftmost and rightmost dark modules.
 * When text is enabled it writes the content below the bars in segments, using a TextLayout picked
 * by format code. DrawText gets its unit width from that bar extent, so the bars must be painted
 * before the text is drawn.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using DrabeRelCode;
using ZXing;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnqza : upnqzb
    {
        /// <summary>
        /// Fallback font used only when kvevan is null; it stays null if the static constructor
        /// fails, and then no text is drawn.
        /// </summary>
        private static readonly Font positionFont_;
        /// <summary>
        /// Segment layouts for the handled formats; wybqnf picks one by format code and hands it to
        /// DrawText.
        /// </summary>
        private TextLayout firstLayout_;
        private TextLayout secondLayout_;
        private TextLayout thirdLayout_;
        private TextLayout fourthLayout_;

        static upnqza()
        {
            try
            {
                // The exception is caught and traced, so a font that cannot be created leaves
                // positionFont_ null instead of breaking type initialization.
                positionFont_ = new Font(upnrhr.qvqupl("", 63158), upnrho.qvqupd(66), FontStyle.Regular);
            }
            catch (Exception ex)
            {
                Trace.TraceError(upnrhr.qvqupl("", 58554), ex.Message);
            }
        }

        public override Bitmap wybqnf(upnrel source, BarcodeFormat format, string content, ZXing.Common.EncodingOptions options)
        {
            int formatCode = (int)format;
            // Only these four format codes get the custom rendering; any other code goes to the
            // base class with its arguments unchanged.
            if (formatCode != upnrho.qvqupb(51) && formatCode != upnrho.qvqupb(50) && formatCode != upnrho.qvqupb(46) && formatCode != upnrho.qvqupb(78))
            {
                return base.wybqnf(source, format, content, options);
            }
            Brush backgroundBrush = new SolidBrush(kvevak);
            int width = source.luasiu;
            int height = source.luasiv;
            // These seeds are only lowered (firstBar) or raised (lastBar) when a dark module lies
            // beyond them, so without such a module the seed values become the bar extent.
            int firstBar = upnrho.qvqupb(245);
            int lastBar = upnrho.qvqupb(1425);
            Brush barBrush = new SolidBrush(kvevaj);
            Font font = kvevan;
            if (font == null)
            {
                font = positionFont_;
            }
            Font bitmapFont = font;
            // Text requires a usable font, options that are null or do not ask for a pure barcode,
            // and non-empty content.
            bool showText = bitmapFont != null && (options == null || !options.PureBarcode) && !string.IsNullOrEmpty(content);
            if (options != null)
            {
                // Options can enlarge the bitmap beyond the matrix size but never shrink it.
                if (options.Width > width)
                {
                    width = options.Width;
                }
                if (options.Height > height)
                {
                    height = options.Height;
                }
            }
            Bitmap output = new Bitmap(width, height);
            Graphics gFx = Graphics.FromImage(output);
            gFx.Clear(kvevak);
            // One sample string is measured to get the text line height, and the text band sits
            // that many pixels above the bottom edge.
            SizeF textSize = gFx.MeasureString(upnrhr.qvqupl("", 61659), bitmapFont, upnrho.qvqupb(45));
            int textHeight = (int)Math.Ceiling(textSize.Height);
            int textTop = height - textHeight;
            // With text, the bars stop a multiple of the text height above the bottom, leaving
            // room for the segments; without text they fill the full height.
            int barcodeHeight = showText ? height - (int)(upnrho.qvqupd(3) * textHeight) : height;
            // Only one matrix row is read, so the code is drawn as a one-dimensional barcode;
            // columns beyond source.luasiu keep the cleared background.
            for (int x = upnrho.qvqupb(3); x < source.luasiu - upnrho.qvqupb(2); x += upnrho.qvqupb(2))
            {
                if (source[x, upnrho.qvqupb(3)])
                {
                    if (x < firstBar)
                    {
                        firstBar = x;
                    }
                    if (x > lastBar)
                    {
                        lastBar = x;
                    }
                    // Light modules are painted as well, so each bar column is rewritten from top
                    // to barcodeHeight.
                    gFx.FillRectangle(barBrush, x, upnrho.qvqupb(3), upnrho.qvqupb(2), barcodeHeight);
                }
                else
                {
                    gFx.FillRectangle(backgroundBrush, x, upnrho.qvqupb(3), upnrho.qvqupb(2), barcodeHeight);
                }
            }
            if (showText)
            {
                // Codes above this value go to the third or fourth layout; the rest go to the
                // first or second.
                if (formatCode > upnrho.qvqupb(51))
                {
                    if (formatCode == upnrho.qvqupb(46))
                    {
                        DrawText(gFx, content, thirdLayout_, bitmapFont, firstBar, lastBar, textTop, textHeight);
                    }
                    else if (formatCode == upnrho.qvqupb(78))
                    {
                        DrawText(gFx, content, fourthLayout_, bitmapFont, firstBar, lastBar, textTop, textHeight);
                    }
                }
                else if (formatCode == upnrho.qvqupb(50))
                {
                    DrawText(gFx, content, firstLayout_, bitmapFont, firstBar, lastBar, textTop, textHeight);
                }
                else if (formatCode == upnrho.qvqupb(51))
                {
                    DrawText(gFx, content, secondLayout_, bitmapFont, firstBar, lastBar, textTop, textHeight);
                }
            }
            return output;
        }

        private bool DrawText(Graphics graphics, string text, TextLayout layout, Font font, int left, int right, int top, int height)
        {
            // Copy of the font scaled by a constant, used for segments marked Scaled.
            Font scaledFont = new Font(font.FontFamily, upnrho.qvqupd(67) * font.Size);
            Brush backgroundBrush = new SolidBrush(kvevak);
            Brush textBrush = new SolidBrush(kvevaj);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // Integer division drops any remainder; for example, a span of 190 over 95 units gives
            // 2 pixels per unit.
            int unitWidth = (right - left + upnrho.qvqupb(2)) / layout.UnitCount;
            string[] segments = SplitText(text, layout);
            for (int index = upnrho.qvqupb(3); index < layout.SegmentStarts.Length; index += upnrho.qvqupb(2))
            {
                Font segmentFont;
                // Regular segments are centred vertically in the text band; Scaled ones are
                // aligned to its top.
                if (layout.SegmentFonts[index] == SegmentFont.Regular)
                {
                    segmentFont = font;
                    stringFormat.LineAlignment = StringAlignment.Center;
                }
                else
                {
                    segmentFont = scaledFont;
                    stringFormat.LineAlignment = StringAlignment.Near;
                }
                SizeF segmentSize = graphics.MeasureString(segments[index], segmentFont, upnrho.qvqupb(1575));
                int segmentLeft;
                int segmentWidth;
                // Offset -1 puts the segment to the left of the first bar at its measured width,
                // and it throws if that would push it past the image edge.
                if (layout.SegmentOffsets[index] == -1)
                {
                    segmentWidth = (int)Math.Ceiling(segmentSize.Width);
                    segmentLeft = left - segmentWidth;
                    if (segmentLeft < upnrho.qvqupb(3))
                    {
                        throw new ArgumentException(upnrhr.qvqupl("", 61402));
                    }
                }
                else
                {
                    // Widths below the threshold mean the measured text width; otherwise the
                    // layout width in units is used, and offset 3 with unitWidth 2 places the
                    // segment at left + 6.
                    if (layout.SegmentWidths[index] < upnrho.qvqupb(2))
                    {
                        segmentWidth = (int)Math.Ceiling(segmentSize.Width);
                    }
                    else
                    {
                        segmentWidth = layout.SegmentWidths[index] * unitWidth;
                    }
                    segmentLeft = left + layout.SegmentOffsets[index] * unitWidth;
                    // A segment wider than its slot throws rather than spilling over nearby bars.
                    if (segmentWidth < segmentSize.Width)
                    {
                        throw new ArgumentException(upnrhr.qvqupl("", 61402));
                    }
                }
                RectangleF area = new RectangleF(segmentLeft, top, segmentWidth, height);
                // The background fill covers the bar ends under the segment before the text is
                // drawn.
                graphics.FillRectangle(backgroundBrush, area);
                graphics.DrawString(segments[index], segmentFont, textBrush, area, stringFormat);
            }
            // Every path that does not throw returns true, and the calls in wybqnf ignore the
            // result.
            return true;
        }

        private string[] SplitText(string text, TextLayout layout)
        {
            // On a length mismatch the text is passed once through upnrca.oxnrav, and it throws
            // with both lengths if it still does not match.
            if (text.Length != layout.TextLength)
            {
                text = upnrca.oxnrav(text);
            }
            if (text.Length != layout.TextLength)
            {
                throw new ArgumentException(string.Format(upnrhr.qvqupl("", 59098), layout.TextLength, text.Length));
            }
            string[] str = new string[layout.SegmentStarts.Length];
            // Each piece runs from its start to the next start, and the last piece takes the rest;
            // starts 0, 1 and 7 over 13 characters give 1, 6 and 6.
            for (int index = upnrho.qvqupb(3); index < layout.SegmentStarts.Length; index += upnrho.qvqupb(2))
            {
                if (index == layout.SegmentStarts.Length - upnrho.qvqupb(2))
                {
                    str[index] = text.Substring(layout.SegmentStarts[index]);
                }
                else
                {
                    str[index] = text.Substring(layout.SegmentStarts[index], layout.SegmentStarts[index + upnrho.qvqupb(2)] - layout.SegmentStarts[index]);
                }
            }
            return str;
        }

        private enum SegmentFont : int
        {
            Scaled = 0,
            Regular = 1,
        }

        /// <summary>
        /// Parallel arrays indexed by segment, with SegmentStarts setting the count; offsets and
        /// widths are in multiples of the unit width derived from the bar extent.
        /// </summary>
        private struct TextLayout
        {
            public int TextLength;
            public int UnitCount;
            public int[] SegmentStarts;
            public SegmentFont[] SegmentFonts;
            public int[] SegmentOffsets;
            public int[] SegmentWidths;
        }
    }
}
