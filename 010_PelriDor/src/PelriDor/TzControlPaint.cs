using System.Drawing;

namespace PelriDor
{
	/// <summary>
	/// Colours and helpers that the grid's own drawn controls share.
	/// </summary>
	public static class TzControlPaint
	{
		public static Color ButtonBorderColor { get; set; } = Color.FromArgb(28, 81, 128);
		public static Color DisabledButtonBorderColor { get; set; } = Color.FromArgb(201, 199, 186);
		public static Color BorderColor { get; set; } = Color.FromArgb(127, 157, 185);

		/// <summary>The string format that places text (or a box) as the content alignment says.</summary>
		public static StringFormat GetStringFormat(ContentAlignment alignment)
		{
			StringFormat format = new StringFormat();
			switch (alignment)
			{
				case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft:
					format.Alignment = StringAlignment.Near; break;
				case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
					format.Alignment = StringAlignment.Center; break;
				default:
					format.Alignment = StringAlignment.Far; break;
			}
			switch (alignment)
			{
				case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight:
					format.LineAlignment = StringAlignment.Near; break;
				case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
					format.LineAlignment = StringAlignment.Center; break;
				default:
					format.LineAlignment = StringAlignment.Far; break;
			}
			return format;
		}

		/// <summary>Draws the one-pixel frame of a control.</summary>
		public static void DrawBorder(Graphics g, int x, int y, int width, int height)
		{
			using (Pen pen = new Pen(BorderColor))
				g.DrawRectangle(pen, x, y, width, height);
		}
	}
}
