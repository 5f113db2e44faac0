/*
 * Draws its Image scaled to fit the control with the aspect ratio kept, centred on whichever axis
 * has spare room. Setting Image or resizing triggers a repaint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor
{
	public class TzPictureBox: UserControl
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
				Invalidate();
            }
        }

		public TzPictureBox()
		{
			InitControl();
        }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
        }
		
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
			if(Image != null && Height != 0 && Width != 0)
			{
				float W1 = Image.Width;
				float H1 = Image.Height;
				float W2 = ((float)Width / W1);
				float H2 = ((float)Height / H1);
				Rectangle DestRect;
				// The smaller scale factor wins. A 200x100 control and a 50x50 image give factors
				// 4 and 2, so the image is drawn at (50, 0) sized 100x100.
				if(W2 < H2)
					DestRect = new Rectangle(0, (int)((float)Height - H1 * W2) / 2, Width, (int)(H1 * W2));
				else
					DestRect = new Rectangle((int)((float)Width - W1 * H2) / 2, 0, (int)(W1 * H2), Height);
				pevent.Graphics.DrawImage(Image, DestRect);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				DoneControl();
			base.Dispose(disposing);
        }

		private void InitControl()
		{
			// Double buffering, with all painting done in WM_PAINT, draws the background and the
			// image in one buffered pass.
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

		private void DoneControl()
		{
        }

		private Image image;
    }
}
