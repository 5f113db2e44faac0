/*
 * Renders a barcode's boolean module matrix into a WPF WriteableBitmap, and keeps the foreground
 * and background colours and the font settings as settable properties that the constructor fills
 * with defaults. The render method first decides whether the content text counts for this format.
 * It then picks one integer scale from the requested size and packs both colours into 32-bit
 * pixels. Next it fills a single flat pixel array row by row, and finally it copies that array
 * into the bitmap with one WritePixels call.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZXing;
using ZXing.Common;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnrhk : upnqzc<WriteableBitmap>
	{
		/// <summary>
		/// The family name is resolved through upnrhr.qvqupl when this type's static fields
		/// initialise, so the first use of this class also loads upnrhr's key resource.
		/// </summary>
		private static readonly FontFamily defaultFontFamily = new FontFamily(upnrhr.qvqupl("", 58393));

		private Color foreground;

		private Color background;

		private FontFamily fontFamily;

		private double fontSize;

		private FontStretch fontStretch;

		private FontStyle fontStyle;

		private FontWeight fontWeight;

		public Color lhdxgp
		{
			get
			{
				return foreground;
			}
			set
			{
				foreground = value;
			}
		}

		public Color lhdxgq
		{
			get
			{
				return background;
			}
			set
			{
				background = value;
			}
		}

		public FontFamily lhdxgr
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

		public double lhdxgs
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

		public FontStretch lhdxgt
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

		public FontStyle lhdxgu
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

		public FontWeight lhdxgv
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

		public upnrhk()
		{
			// Every default comes from WPF's built-in constants except the font size, which is
			// read from upnrho's double table.
			lhdxgp = Colors.Black;
			lhdxgq = Colors.White;
			lhdxgr = defaultFontFamily;
			lhdxgs = upnrho.qvqupe(98);
			lhdxgt = FontStretches.Normal;
			lhdxgu = FontStyles.Normal;
			lhdxgv = FontWeights.Normal;
		}

		/// <summary>
		/// With null options, the bitmap keeps the matrix size and pixelSize stays at its table
		/// default.
		/// </summary>
		public WriteableBitmap wybqnf(upnrel matrix, BarcodeFormat format, string content)
		{
			return wybqnf(matrix, format, content, null);
		}

		public WriteableBitmap wybqnf(upnrel matrix, BarcodeFormat format, string content, EncodingOptions options)
		{
			int width = matrix.luasiu;
			int height = matrix.luasiv;

			bool outputContent = false;
			// Content counts only when there are no options or they do not ask for a pure barcode,
			// and the text is non-empty; the format's numeric value is then matched against
			// entries from the int table.
			if ((options == null || !options.PureBarcode) && !string.IsNullOrEmpty(content))
			{
				int formatValue = (int)format;
				outputContent = formatValue == upnrho.qvqupb(10)
					|| formatValue == upnrho.qvqupb(74)
					|| formatValue == upnrho.qvqupb(51)
					|| formatValue == upnrho.qvqupb(50)
					|| formatValue == upnrho.qvqupb(9)
					|| formatValue == upnrho.qvqupb(17)
					|| formatValue == upnrho.qvqupb(46)
					|| formatValue == upnrho.qvqupb(79)
					|| formatValue == upnrho.qvqupb(58);
			}
			// emptyArea is subtracted from the number of matrix rows drawn, and its size depends
			// on whether content counts.
			int emptyArea = outputContent ? upnrho.qvqupb(74) : upnrho.qvqupb(3);

			int pixelSize = upnrho.qvqupb(2);
			// Requested sizes can only enlarge the bitmap, never shrink it below the matrix.
			// pixelSize is the largest integer scale that fits both axes: for a 21x21 matrix and a
			// 100x80 request, 100/21 gives 4 and 80/21 gives 3, so 3 is used.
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
				pixelSize = width / matrix.luasiu;
				if (pixelSize > height / matrix.luasiv)
				{
					pixelSize = height / matrix.luasiv;
				}
			}

			Color color = lhdxgp;
			// The channel bytes are merged into one int with shift amounts from the table, B
			// unshifted, so each pixel is stored as a single Bgra32 element.
			int foregroundPixel = color.A << upnrho.qvqupb(104) | color.R << upnrho.qvqupb(74) | color.G << upnrho.qvqupb(4) | color.B;
			color = lhdxgq;
			int backgroundPixel = color.A << upnrho.qvqupb(104) | color.R << upnrho.qvqupb(74) | color.G << upnrho.qvqupb(4) | color.B;

			// WritePixels needs the stride to equal the bytes in one row of the pixel array.
			int stride = width * upnrho.qvqupb(10);
			// index walks this array in order through all the loops below, so they must emit rows
			// strictly top to bottom and left to right.
			int[] pixels = new int[width * height];
			int index = upnrho.qvqupb(3);
			WriteableBitmap bitmap = new WriteableBitmap(width, height, upnrho.qvqupe(173), upnrho.qvqupe(173), PixelFormats.Bgra32, null);

			// Each matrix row is written pixelSize times, and each module in it is repeated
			// pixelSize times across. The columns past pixelSize times the matrix width are then
			// padded with background.
			for (int y = upnrho.qvqupb(3); y < matrix.luasiv - emptyArea; y += upnrho.qvqupb(2))
			{
				for (int repeat = upnrho.qvqupb(3); repeat < pixelSize; repeat += upnrho.qvqupb(2))
				{
					for (int x = upnrho.qvqupb(3); x < matrix.luasiu; x += upnrho.qvqupb(2))
					{
						int pixel = matrix[x, y] ? foregroundPixel : backgroundPixel;
						for (int i = upnrho.qvqupb(3); i < pixelSize; i += upnrho.qvqupb(2))
						{
							pixels[index] = pixel;
							index += upnrho.qvqupb(2);
						}
					}
					for (int x = pixelSize * matrix.luasiu; x < width; x += upnrho.qvqupb(2))
					{
						pixels[index] = backgroundPixel;
						index += upnrho.qvqupb(2);
					}
				}
			}

			// Whatever rows remain down to the bitmap height are filled with background.
			for (int row = matrix.luasiv * pixelSize - emptyArea; row < height; row += upnrho.qvqupb(2))
			{
				for (int x = upnrho.qvqupb(3); x < width; x += upnrho.qvqupb(2))
				{
					pixels[index] = backgroundPixel;
					index += upnrho.qvqupb(2);
				}
			}

			// The whole array goes into the bitmap in one call, starting at the rectangle's
			// origin.
			bitmap.WritePixels(new Int32Rect(upnrho.qvqupb(3), upnrho.qvqupb(3), width, height), pixels, stride, upnrho.qvqupb(3));
			return bitmap;
		}
	}
}
