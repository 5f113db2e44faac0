using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// A panel with a raised edge along its top, as the button bars at the foot of the list forms
	/// have it.
	/// </summary>
	public class Panel3D : Panel
	{
		public Panel3D()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, Width, 2), Border3DStyle.Etched, Border3DSide.Top);
		}
	}
}
