using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Obbenix.Fa.Client.Views.Common.Controls
{
	/// <summary>
	/// Renders a soft drop shadow for a rounded card into a 32bpp ARGB bitmap.
	///
	/// Key shadow: offset 8px down, 8px blur, alpha 36. Ambient shadow: 1px blur
	/// at alpha 31 to ground the shape. Each layer is blurred on its own and
	/// then drawn onto the canvas.
	/// </summary>
	internal static class CardShadowRenderer
	{
		private const int KeyOffsetY = 8;
		private const int KeyBlur = 8;
		private const int KeyAlpha = 36;

		private const int AmbientOffsetY = 0;
		private const int AmbientBlur = 1;
		private const int AmbientAlpha = 31;

		public static Bitmap Build(Size canvas, Rectangle card, int radius)
		{
			// The caller owns and disposes the result. Keep 32bpp ARGB, because the blur reads
			// alpha at byte offset 3.
			var bmp = new Bitmap(canvas.Width, canvas.Height, PixelFormat.Format32bppArgb);
			using (var g = Graphics.FromImage(bmp))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;

				DrawLayer(g, canvas, card, radius,
					offsetY: KeyOffsetY,
					alpha: KeyAlpha,
					blur: KeyBlur);

				DrawLayer(g, canvas, card, radius,
					offsetY: AmbientOffsetY,
					alpha: AmbientAlpha,
					blur: AmbientBlur);
			}
			return bmp;
		}

		private static void DrawLayer(Graphics dest, Size canvas, Rectangle card,
			int radius, int offsetY, int alpha, int blur)
		{
			// A separate canvas-sized bitmap per layer keeps one blur from softening the other
			// layer, and drawing it at 0,0 keeps the layers aligned.
			using var layer = new Bitmap(canvas.Width, canvas.Height, PixelFormat.Format32bppArgb);
			using (var lg = Graphics.FromImage(layer))
			{
				lg.SmoothingMode = SmoothingMode.AntiAlias;
				var shifted = new Rectangle(card.X, card.Y + offsetY, card.Width, card.Height);
				using var path = GraphicsHelper.CreateRoundedRectanglePath(shifted, radius);
				using var brush = new SolidBrush(Color.FromArgb(alpha, 0, 0, 0));
				lg.FillPath(brush, path);
			}

			if (blur > 0)
				BoxBlurAlpha(layer, blur, passes: 3);

			dest.DrawImageUnscaled(layer, 0, 0);
		}

		/// <summary>
		/// Separable box blur on the alpha channel only. Three passes of a box
		/// blur approximate a Gaussian well enough for UI shadows.
		/// </summary>
		private static void BoxBlurAlpha(Bitmap bmp, int radius, int passes)
		{
			int w = bmp.Width, h = bmp.Height;
			var data = bmp.LockBits(new Rectangle(0, 0, w, h),
				ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			try
			{
				int stride = data.Stride;
				byte[] buffer = new byte[stride * h];
				Marshal.Copy(data.Scan0, buffer, 0, buffer.Length);

				int[] alpha = new int[w * h];
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
						alpha[y * w + x] = buffer[y * stride + x * 4 + 3];

				int[] tmp = new int[w * h];
				for (int i = 0; i < passes; i++)
				{
					// The horizontal pass writes into tmp and the vertical pass writes back into
					// alpha, so alpha holds the result after every pass.
					BoxBlur1D(alpha, tmp, w, h, radius, horizontal: true);
					BoxBlur1D(tmp, alpha, w, h, radius, horizontal: false);
				}

				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
					{
						int idx = y * stride + x * 4;
						buffer[idx + 0] = 0;
						buffer[idx + 1] = 0;
						buffer[idx + 2] = 0;
						buffer[idx + 3] = (byte)alpha[y * w + x];
					}

				Marshal.Copy(buffer, 0, data.Scan0, buffer.Length);
			}
			finally
			{
				bmp.UnlockBits(data);
			}
		}

		private static void BoxBlur1D(int[] src, int[] dst, int w, int h, int r, bool horizontal)
		{
			int kernel = 2 * r + 1;
			int lines = horizontal ? h : w;
			int samples = horizontal ? w : h;

			for (int line = 0; line < lines; line++)
			{
				int Index(int n) => horizontal ? line * w + n : n * w + line;

				int sum = 0;
				// This builds the starting window. Indices past an edge clamp to the edge sample,
				// so with r = 8 the first sample counts nine times.
				for (int i = -r; i <= r; i++)
					sum += src[Index(Math.Clamp(i, 0, samples - 1))];

				for (int n = 0; n < samples; n++)
				{
					// Truncating division can lower alpha slightly on each pass. The window then
					// slides by adding the entering sample and dropping the leaving one.
					dst[Index(n)] = sum / kernel;
					sum += src[Index(Math.Clamp(n + r + 1, 0, samples - 1))];
					sum -= src[Index(Math.Clamp(n - r, 0, samples - 1))];
				}
			}
		}
	}
}
