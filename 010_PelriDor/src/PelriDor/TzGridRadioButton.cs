using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Grid cell editor for a boolean column shown as a radio button; it edits, parses and filters
	/// like TzGridCheckBox and draws the round glyph.
	/// </summary>
	public class TzGridRadioButton : TzGridCheckBox, IControlsInfo
	{
		public new void Draw(Graphics g, Rectangle rect, object value, Font font, Color foreColor, Color backColor, bool editable)
		{
			using (SolidBrush brush = new SolidBrush(backColor))
				g.FillRectangle(brush, rect);
			ButtonState state = (bool)IsCorrectValue(value) ? ButtonState.Checked : ButtonState.Normal;
			if (!editable)
				state |= ButtonState.Inactive;
			ControlPaint.DrawRadioButton(g, BoxRectangle(rect), state);
		}
	}
}
