/*
 * A list box that redraws fully on resize and paints its own frame after the default handling of
 * window message 133. It draws through the whole-window device context: an outer border from
 * TzControlPaint, then a rectangle in the back color one pixel inside it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PelriDor;

public class TzListBox : ListBox, IComponent, IDisposable
{
	[DllImport("user32.dll")]
	private static extern IntPtr GetWindowDC(IntPtr hWnd);

	[DllImport("user32.dll")]
	private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

	public TzListBox()
	{
		base.ResizeRedraw = true;
	}

	protected override void WndProc(ref Message m)
	{
		base.WndProc(ref m);
		// The base handler runs first, so this frame is drawn over whatever the default painting
		// left.
		if (m.Msg == 133)
		{
			// The window DC obtained here is released once drawing is done.
			IntPtr hdc = GetWindowDC(m.HWnd);
			Graphics graphics = Graphics.FromHdc(hdc);
			TzControlPaint.DrawBorder(graphics, 0, 0, base.Width - 1, base.Height - 1);
			DrawInnerBorder(graphics);
			// The Graphics is disposed before the DC it wraps is released.
			graphics.Dispose();
			ReleaseDC(m.HWnd, hdc);
		}
	}

	private void DrawInnerBorder(Graphics g)
	{
		// A zero-width pen draws a one-pixel line; for a 100x50 box this outline runs from (1,1)
		// to (98,48), the ring just inside the outer border.
		g.DrawRectangle(new Pen(BackColor, 0f), 1, 1, base.Width - 3, base.Height - 3);
	}
}
