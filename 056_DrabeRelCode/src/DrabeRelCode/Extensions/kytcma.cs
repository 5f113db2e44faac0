/*
 * Renders a barcode matrix to a bitmap and, for EAN-13, EAN-8, UPC-A and UPC-E, adds
 * human-readable characters beneath the bars; every other format goes to the base renderer. The
 * bars are painted one pixel column per matrix column from row 0, and the outermost dark columns
 * found there anchor the text. DrawText uses a per-format TextLayout, whose character groups
 * SplitText cuts from the content. The TRACE symbol keeps the Trace.TraceError call compiled,
 * since Trace methods are conditional on it.
 */
#define TRACE

using System;
using System.Diagnostics;
using ZXing;
using ZXing.Common;
using System.Drawing;

namespace DrabeRelCode.Extensions
{
	internal sealed class kytcma : kytcmb
	{
		/// <summary>
		/// Font creation failure is caught so type initialization still succeeds; DefaultFont then
		/// stays null, and text is skipped when no instance font is set either.
		/// </summary>
		static kytcma()
		{
			try
			{
				kytcma.DefaultFont = new Font("Lucida Sans Unicode", 8f, FontStyle.Regular);
			}
			catch (Exception ex)
			{
				Trace.TraceError("Failed to initialize font. {0}", new object[]
				{
					ex.Message
				});
			}
		}

		public override Bitmap uetnyx(kytcro matrix, BarcodeFormat format, string content, EncodingOptions options)
		{
			if (format != BarcodeFormat.EAN_13 && format != BarcodeFormat.EAN_8 && format != BarcodeFormat.UPC_A && format != BarcodeFormat.UPC_E)
			{
				return base.uetnyx(matrix, format, content, options);
			}
			Brush background = new SolidBrush(this.oddtjx);
			Brush foreground = new SolidBrush(this.oddtjw);
			int width = matrix.kwifoz;
			int height = matrix.kwifpa;
			// Starting bounds only; the loop lowers barsLeft and raises barsRight as dark columns
			// are found.
			int barsLeft = kytdkl.bpqynq(254);
			int barsRight = kytdkl.bpqynq(1432);
			int textHeight = 0;
			int textTop = 0;
			Font font = this.oddtka;
			if (font == null)
			{
				font = kytcma.DefaultFont;
			}
			// Text needs a font, non-empty content and PureBarcode off; null options count as
			// allowing text.
			bool drawText = font != null && (options == null || !options.PureBarcode) && !string.IsNullOrEmpty(content);
			// Options can only enlarge the canvas. A matrix 95 wide with options.Width 300 gives a
			// 300-pixel bitmap, but bars still fill only the first 95 columns, since nothing is
			// scaled.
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
			}
			Bitmap bitmap = new Bitmap(width, height);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(this.oddtjx);
			int barHeight;
			if (drawText)
			{
				// The measured height of this string sets the text band at the bottom of the
				// image.
				SizeF textSize = graphics.MeasureString(kytdko.bpqyoa("", 58295), font, kytdkl.bpqynq(50));
				textHeight = (int)Math.Ceiling((double)textSize.Height);
				textTop = height - textHeight;
				// Bars stop above the text band by a multiple of textHeight taken from the helper.
				barHeight = height - (int)(kytdkl.bpqyns(3) * textHeight);
			}
			else
			{
				barHeight = height;
			}
			for (int x = 0; x < matrix.kwifoz - 1; x++)
			{
				if (matrix[x, 0])
				{
					if (x < barsLeft)
					{
						barsLeft = x;
					}
					if (x > barsRight)
					{
						barsRight = x;
					}
					graphics.FillRectangle(foreground, x, 0, 1, barHeight);
				}
				else
				{
					graphics.FillRectangle(background, x, 0, 1, barHeight);
				}
			}
			if (!drawText)
			{
				return bitmap;
			}
			switch (format)
			{
			case BarcodeFormat.EAN_8:
				this.DrawText(graphics, content, this.Ean8Layout, font, barsLeft, barsRight, textTop, textHeight);
				break;
			case BarcodeFormat.EAN_13:
				this.DrawText(graphics, content, this.Ean13Layout, font, barsLeft, barsRight, textTop, textHeight);
				break;
			case BarcodeFormat.UPC_A:
				this.DrawText(graphics, content, this.UpcALayout, font, barsLeft, barsRight, textTop, textHeight);
				break;
			case BarcodeFormat.UPC_E:
				this.DrawText(graphics, content, this.UpcELayout, font, barsLeft, barsRight, textTop, textHeight);
				break;
			}
			return bitmap;
		}

		private bool DrawText(Graphics graphics, string text, kytcma.TextLayout textLayout, Font font, int blackMarginLeft, int blackMarginRight, int textTop, int textHeight)
		{
			Font smallFont = new Font(font.FontFamily, 0.65f * font.Size);
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			Brush brush = new SolidBrush(this.oddtjx);
			Brush brush2 = new SolidBrush(this.oddtjw);
			// Integer division: a dark span from column 0 to 94 with ModuleCount 95 gives 95 / 95
			// = 1 pixel per module.
			int moduleWidth = (blackMarginRight - blackMarginLeft + 1) / textLayout.ModuleCount;
			string[] array = this.SplitText(text, textLayout);
			for (int i = 0; i < textLayout.GroupStarts.Length; i++)
			{
				Font partFont;
				if (textLayout.GroupStyles[i] == kytcma.TextStyle.Regular)
				{
					partFont = font;
					stringFormat.LineAlignment = StringAlignment.Center;
				}
				else
				{
					partFont = smallFont;
					stringFormat.LineAlignment = StringAlignment.Near;
				}
				SizeF sizeF = graphics.MeasureString(array[i], partFont, 100000);
				int left;
				int width;
				// Position -1 places the group left of the first bar, ending at barsLeft; a
				// negative left means the margin is too narrow.
				if (textLayout.GroupPositions[i] == -1)
				{
					width = (int)Math.Ceiling((double)sizeF.Width);
					left = blackMarginLeft - width;
					if (left < 0)
					{
						throw new ArgumentException("Not enough space is allocated for text");
					}
				}
				else
				{
					// A width below 1 means use the measured text width instead of a module count.
					if (textLayout.GroupWidths[i] < 1)
					{
						width = (int)Math.Ceiling((double)sizeF.Width);
					}
					else
					{
						width = textLayout.GroupWidths[i] * moduleWidth;
					}
					left = blackMarginLeft + textLayout.GroupPositions[i] * moduleWidth;
					// A group whose allotted width is narrower than its measured text throws
					// rather than overlapping neighbours.
					if ((float)width < sizeF.Width)
					{
						throw new ArgumentException("Not enough space is allocated for text");
					}
				}
				RectangleF rect = new RectangleF((float)left, (float)textTop, (float)width, (float)textHeight);
				// Painting the background first clears anything under the text rectangle.
				graphics.FillRectangle(brush, rect);
				graphics.DrawString(array[i], partFont, brush2, rect, stringFormat);
			}
			// Always true; failures surface as ArgumentException instead.
			return true;
		}

		private string[] SplitText(string text, kytcma.TextLayout textLayout)
		{
			// Content of the wrong length goes through kytcpb.jsuviv once and must then match
			// exactly.
			if (text.Length != textLayout.Length)
			{
				text = kytcpb.jsuviv(text);
			}
			if (text.Length != textLayout.Length)
			{
				throw new ArgumentException(string.Format("Number of characters does not match the number of defined key positions ({0} != {1})", textLayout.Length, text.Length));
			}
			string[] array = new string[textLayout.GroupStarts.Length];
			for (int i = 0; i < textLayout.GroupStarts.Length; i++)
			{
				// Each group runs to the next start and the last takes the rest, so starts {0, 1,
				// 7} on 13 characters give lengths 1, 6 and 6.
				if (i == textLayout.GroupStarts.Length - 1)
				{
					array[i] = text.Substring(textLayout.GroupStarts[i]);
				}
				else
				{
					array[i] = text.Substring(textLayout.GroupStarts[i], textLayout.GroupStarts[i + 1] - textLayout.GroupStarts[i]);
				}
			}
			return array;
		}

		private static readonly Font DefaultFont;

		private kytcma.TextLayout Ean8Layout;

		private kytcma.TextLayout Ean13Layout;

		private kytcma.TextLayout UpcALayout;

		private kytcma.TextLayout UpcELayout;

		/// <summary>
		/// Regular groups use the given font centred vertically; Small groups use 0.65 of its size
		/// aligned to the top.
		/// </summary>
		private enum TextStyle
		{
			Small,
			Regular
		}

		/// <summary>
		/// Parallel per-group arrays: GroupStarts sets the group count, and GroupStyles,
		/// GroupPositions and GroupWidths are indexed alongside it.
		/// </summary>
		private struct TextLayout
		{
			public int Length;

			public int ModuleCount;

			public int[] GroupStarts;

			public kytcma.TextStyle[] GroupStyles;

			public int[] GroupPositions;

			public int[] GroupWidths;
		}
	}
}
