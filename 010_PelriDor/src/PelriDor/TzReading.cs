/*
 * Lays out ReadingItems in a single row and lets the user drag the gap after an item to change its
 * width. Painting goes through an off-screen bitmap with a gray separator line after each item.
 * Drawing happens only when the update locker reports Unlocked and the parent pane allows updates;
 * the locker is created locked. Mouse down on a separator picks the item, moves feed ResizeItem
 * while the left button is held, and mouse up or leave ends the drag. Pens, fonts and string
 * formats are static and built lazily.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using IxtaVik;

namespace PelriDor;

public class TzReading : Control
{
	private static Pen m_Pen;

	private static Pen m_PenItem;

	private static Font m_FontItem;

	private static Font m_FontCaption;

	private static Font m_FontCaptionItem;

	private static StringFormat m_FormatItem;

	private static StringFormat m_FormatCaption;

	private System.ComponentModel.Container components;

	private TzReadingPane m_Parent;

	private ReadingItemCollection m_Items;

	private Rectangle m_Rect;

	private TzEventLocker m_LockUpdate;

	private Point m_Point;

	private ReadingItem currItem;

	private bool m_ActiveResize;

	/// <summary>
	/// These static drawing objects are created on first access and shared by every TzReading
	/// instance.
	/// </summary>
	public static Pen Pen
	{
		get
		{
			if (m_Pen == null)
			{
				m_Pen = new Pen(Color.Black);
			}
			return m_Pen;
		}
	}

	public static Pen PenItem
	{
		get
		{
			if (m_PenItem == null)
			{
				m_PenItem = new Pen(Color.DarkGray);
				m_PenItem.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			}
			return m_PenItem;
		}
	}

	public static Font FontItem
	{
		get
		{
			if (m_FontItem == null)
			{
				m_FontItem = new Font("Microsoft Sans Serif", 8f);
			}
			return m_FontItem;
		}
	}

	public static Font FontCaption
	{
		get
		{
			if (m_FontCaption == null)
			{
				m_FontCaption = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 204);
			}
			return m_FontCaption;
		}
	}

	public static Font FontCaptionItem
	{
		get
		{
			if (m_FontCaptionItem == null)
			{
				m_FontCaptionItem = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 204);
			}
			return m_FontCaptionItem;
		}
	}

	public static StringFormat FormatItem
	{
		get
		{
			if (m_FormatItem == null)
			{
				m_FormatItem = new StringFormat();
				m_FormatItem.Alignment = StringAlignment.Near;
				m_FormatItem.LineAlignment = StringAlignment.Center;
			}
			return m_FormatItem;
		}
	}

	public static StringFormat FormatCaption
	{
		get
		{
			if (m_FormatCaption == null)
			{
				m_FormatCaption = new StringFormat();
				m_FormatCaption.Alignment = StringAlignment.Near;
				m_FormatCaption.LineAlignment = StringAlignment.Center;
				m_FormatCaption.FormatFlags = StringFormatFlags.NoWrap;
				m_FormatCaption.Trimming = StringTrimming.EllipsisCharacter;
			}
			return m_FormatCaption;
		}
	}

	[Editor(typeof(ReadingItemCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[TypeConverter(typeof(CollectionConverter))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public ReadingItemCollection Items => m_Items;

	public TzReading(TzReadingPane parent)
	{
		m_Parent = parent;
		InitControl();
	}

	/// <summary>
	/// Each BeginUpdate needs a matching EndUpdate.
	/// </summary>
	public void BeginUpdate()
	{
		m_LockUpdate.Lock();
	}

	public void EndUpdate()
	{
		m_LockUpdate.Unlock();
		// Repaints only when this call leaves the locker unlocked, so nested updates repaint once,
		// at the outermost EndUpdate.
		if (m_LockUpdate.Unlocked)
		{
			Invalidate();
		}
	}

	public void UpdateControl()
	{
		ResizeItems();
		Invalidate();
	}

	/// <summary>
	/// Positions items left to right from x 6 at y 8, with 20 px between one item's right edge and
	/// the next item. The control is then sized to fit. Widths 100 and 150 place items at x 6 and
	/// 126 and give a width of 296; height is 8 plus the tallest item. With no items the size
	/// becomes 6 by 0.
	/// </summary>
	public void ResizeItems()
	{
		int x = 6;
		int height = 0;
		foreach (ReadingItem item in m_Items)
		{
			int y = 8;
			item.Lock();
			item.Location = new Point(x, y);
			item.Unlock();
			x += item.Width + 20;
			y += item.Height;
			if (y > height)
			{
				height = y;
			}
		}
		int width = x;
		if (base.Height != height || base.Width != width)
		{
			// The size is set while the locker is held, so any OnPaintBackground that runs during
			// the change skips drawing.
			m_LockUpdate.Lock();
			base.Height = height;
			base.Width = width;
			m_LockUpdate.Unlock();
		}
	}

	private void InitControl()
	{
		m_Items = new ReadingItemCollection();
		m_Items.Parent = this;
		m_LockUpdate = new TzEventLocker(isLocked: true, null);
		InitializeComponent();
		TabStop = false;
		// There is no OnPaint override; all drawing happens in OnPaintBackground, which
		// AllPaintingInWmPaint folds into the paint pass.
		SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, value: true);
	}

	private void DoneControl()
	{
		m_Items.Clear();
		if (components != null)
		{
			components.Dispose();
		}
	}

	/// <summary>
	/// Fills a control-sized bitmap with the window color and draws each item into it. Each
	/// separator sits 10 px right of its item's edge and runs from the item's top to 10 px above
	/// the bottom. The bitmap is then copied to the screen in one call.
	/// </summary>
	private void Draw(Graphics graphics)
	{
		// A zero width or height skips drawing, since a Bitmap cannot be created with a zero
		// dimension.
		if (m_Parent.AllowUpdate && base.Width > 0 && base.Height > 0)
		{
			m_Rect = new Rectangle(0, 0, base.Width, base.Height);
			Bitmap bitmap = new Bitmap(base.Width, base.Height);
			Graphics bufferGraphics = Graphics.FromImage(bitmap);
			bufferGraphics.FillRectangle(SystemBrushes.Window, m_Rect);
			foreach (ReadingItem item in m_Items)
			{
				item.Draw(bufferGraphics);
				bufferGraphics.DrawLine(Pens.DarkGray, new Point(item.Location.X + item.Width + 10, item.Location.Y), new Point(item.Location.X + item.Width + 10, base.Height - 10));
			}
			graphics.DrawImage(bitmap, 0, 0);
			bufferGraphics.Dispose();
			bitmap.Dispose();
		}
	}

	/// <summary>
	/// Applies only the horizontal movement since the last stored point. Widths under 100 are
	/// refused: the width is set to 100 and the drag stops. For example, width 120 moved left by 30
	/// would give 90, so it becomes 100 and m_ActiveResize clears.
	/// </summary>
	private void ResizeItem(Point p)
	{
		int deltaX = p.X - m_Point.X;
		if (currItem.Width + deltaX >= 100)
		{
			currItem.Lock();
			currItem.Width += deltaX;
			currItem.Unlock();
			UpdateControl();
			// Each accepted step lays out again, repaints and notifies the parent pane.
			m_Parent.OnSettingsChanged();
		}
		else
		{
			currItem.Width = 100;
			m_ActiveResize = false;
		}
		// Moving the anchor makes the next call add only new movement.
		m_Point = p;
	}

	/// <summary>
	/// Only X is tested. A point hits when it lies within 1 px of an item's separator (right edge
	/// plus 10). An item at x 6 with width 100 has its separator at 116, so x 115 to 117 match.
	/// </summary>
	private ReadingItem FindItem(Point p)
	{
		foreach (ReadingItem item in m_Items)
		{
			int separatorX = item.Location.X + item.Width + 10;
			_ = item.Location.Y;
			if (p.X > separatorX - 2 && p.X < separatorX + 2)
			{
				return item;
			}
		}
		return null;
	}

	protected override void OnPaintBackground(PaintEventArgs pevent)
	{
		if (m_LockUpdate.Unlocked)
		{
			Draw(pevent.Graphics);
		}
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		// A left press on a separator starts resizing that item and records the start point; a
		// press elsewhere cancels any resize.
		if (e.Button == MouseButtons.Left)
		{
			Point point = new Point(e.X, e.Y);
			currItem = FindItem(point);
			if (currItem == null)
			{
				m_ActiveResize = false;
				Cursor = Cursors.Default;
				return;
			}
			m_ActiveResize = true;
			Cursor = Cursors.VSplit;
			m_Point = point;
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		Point point = new Point(e.X, e.Y);
		ReadingItem readingItem = FindItem(point);
		// If a drag was stopped at the 100 px minimum, it resumes once the pointer moves right of
		// that item's separator.
		if (currItem != null && !m_ActiveResize)
		{
			m_ActiveResize = point.X > currItem.Location.X + currItem.Width + 10;
		}
		if (m_ActiveResize || readingItem != null)
		{
			Cursor = Cursors.VSplit;
		}
		else
		{
			Cursor = Cursors.Default;
		}
		// Moves without an active left-button drag only update the anchor, so a later drag starts
		// from the latest position.
		if (e.Button == MouseButtons.Left && m_ActiveResize)
		{
			ResizeItem(point);
		}
		else
		{
			m_Point = point;
		}
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		Point p = new Point(e.X, e.Y);
		Cursor = Cursors.Default;
		m_ActiveResize = false;
		// The final movement is applied with the release point before the item is dropped.
		if (currItem != null)
		{
			ResizeItem(p);
		}
		currItem = null;
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		base.OnMouseLeave(e);
		// Leaving the control cancels the drag without applying further movement.
		Cursor = Cursors.Default;
		m_ActiveResize = false;
		currItem = null;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Only on explicit disposal are the items cleared and the designer components
			// disposed.
			DoneControl();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		BackColor = SystemColors.Window;
		base.Name = "Reading";
		base.Size = new Size(760, 504);
		ResumeLayout(performLayout: false);
	}
}
