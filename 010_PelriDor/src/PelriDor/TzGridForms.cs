/*
 * Borderless popup forms that float over other windows during column drags without taking focus.
 * TzGridFormNoFocus sets the window styles. Both subclasses take the primary screen's size and use
 * a Region so that only a small shape is visible, which means moving the shape requires rebuilding
 * the region. TzFormColumn shows the dragged header bitmap. TzFormArrows shows an arrow marker,
 * accepts drops and passes them to the grid's MakeDragDrop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using ImageList = System.Windows.Forms.ImageList;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace PelriDor
{
	class TzGridFormNoFocus : Form
	{
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TzGridFormNoFocus
			// 
			this.ClientSize = new System.Drawing.Size(292, 271);
			this.Name = "TzGridFormNoFocus";	
			this.ResumeLayout(false);
		}
				
		public TzGridFormNoFocus()
		{
		}
		/// <summary>
		/// The styles are assigned outright, replacing those the Form base computed, and the window
		/// has no parent.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ClassStyle = 0x0008;
				createParams.Style = unchecked((int)0x56000000);
				createParams.ExStyle = 0x00000008 | 0x00000080; //WS_EX_TOPMOST | WS_EX_TOOLWINDOW
				createParams.Parent = IntPtr.Zero;
				return createParams;
			}
		}
	}
	/// <summary>
	/// Floating image of the dragged header. ColumnRectangle holds its position and size, and
	/// btm_column holds the picture, which TzGridDraw.DrawColumn replaces.
	/// </summary>
	class TzFormColumn : TzGridFormNoFocus
	{		public Rectangle ColumnRectangle;

		public Bitmap btm_column;

		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		new public Size ColRectSize
		{
			get{
				return ColumnRectangle.Size;
			}
			set{
				if (ColumnRectangle.Size != value)
					ColumnRectangle.Size = value;
			}			
		}

		GraphicsPath path;
	
		public TzFormColumn():base()
		{
			ColumnRectangle = Rectangle.Empty;
			// The window takes the primary screen's size, and the Region limits what is visible.
			Size = Screen.PrimaryScreen.Bounds.Size;
		}

		public void SetCoordDrag(Point p)
		{
			// Only a change of location rebuilds the region and repaints, so repeated calls with
			// the same point cost nothing.
			if (ColumnRectangle.Location != p)
			{
				ColumnRectangle.Location = p;
				CreateControls();
			}
		}

		void CreateControls()
		{
			if (path != null)
				path.Dispose();
			path = new GraphicsPath();
			path.AddRectangle(ColumnRectangle);
			Region r = new Region(path);
			Region = r;
			this.Refresh();
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			Graphics gr = pevent.Graphics;
			// Nothing is drawn until DrawColumn has supplied a bitmap. Callers size
			// ColumnRectangle to that bitmap's width by 17, so it is drawn unscaled.
			if (btm_column != null)
				gr.DrawImage(btm_column, ColumnRectangle);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (btm_column != null)
 					btm_column.Dispose();
				if (path != null)
					path.Dispose();
			}
			base.Dispose (disposing);
		}
	}

	/// <summary>
	/// Drop indicator. ArrowsRectangle gets the default 10 by 44 size only when SetCoordArrows
	/// places it, and Show resets it to empty, so a freshly shown form has no visible shape until
	/// it is placed.
	/// </summary>
	class TzFormArrows : TzGridFormNoFocus
	{

		public Rectangle ArrowsRectangle;
		Size ArrowsDefSize;
		Graphics ArrowsGraphics;
		GraphicsPath path;
		TzGrid m_grid;
		SolidBrush brush;
		

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		new public Point ArrowsLocation
		{
			get{
				return ArrowsRectangle.Location;
			}
			set{
				if (ArrowsRectangle.Location != value)
					ArrowsRectangle.Location	= value;
			}			
		}

		public TzFormArrows(TzGrid grid)
		{
			ArrowsRectangle = Rectangle.Empty;
			ArrowsDefSize = new Size(10, 44);
			brush = new SolidBrush(Color.LimeGreen);
			m_grid = grid;
			Size = Screen.PrimaryScreen.Bounds.Size;
			this.AllowDrop = true;
		}

		void MakeDefRect()
		{
			this.ArrowsRectangle.Size = this.ArrowsDefSize;
			CreateControls();
		}
		public new void Show()
		{
			MakeEmptyRect();
			base.Show();
		}
		void MakeEmptyRect()
		{
			this.ArrowsRectangle.Size = Size.Empty;
			CreateControls();
		}
		public void SetCoordArrows(Point p)
		{
			// The region is also rebuilt when the size is empty, so the first placement after Show
			// restores the default size even at an unchanged point.
			if (ArrowsRectangle.Location != p || ArrowsRectangle.Size == Size.Empty)
			{
				ArrowsRectangle.Location = p;
				MakeDefRect();
			}			
		}
		/// <summary>
		/// Builds four polygons inside the rectangle: a bar and a downward triangle at the top, and
		/// a bar and an upward triangle at the bottom. With the default 10 by 44 size at (0,0), the
		/// top bar spans x 3 to 7 and y 0 to 7, the top triangle's tip is at (5,14), and the bottom
		/// triangle's tip is at (4,29).
		/// </summary>
		void CreateControls()
		{
			if (path != null)
				path.Dispose();
			path = new GraphicsPath();
			Point p = ArrowsRectangle.Location;
			int dx = ArrowsRectangle.Width, dy = ArrowsRectangle.Height;
			path.AddPolygon(new Point[]{
										   new Point(p.X + dx/3, p.Y + dy/6),
										   new Point(p.X + dx/3, p.Y),
										   new Point(p.X + dx - dx/3, p.Y),
										   new Point(p.X + dx - dx/3, p.Y + dy/6),
										   new Point(p.X + dx/3, p.Y + dy/6)});
			path.AddPolygon(new Point[]{
										   new Point(p.X + dx/2, p.Y + dy/3),
										   new Point(p.X, p.Y + dy/6),
										   new Point(p.X + dx, p.Y + dy/6),
										   new Point(p.X + dx/2, p.Y + dy/3)
									   });
			path.AddPolygon(new Point[]{
										   new Point(p.X + dx/3, p.Y + dy - dy/6),
										   new Point(p.X + dx/3, p.Y + dy),
										   new Point(p.X + dx - dx/3, p.Y + dy),
										   new Point(p.X + dx - dx/3, p.Y + dy - dy/6),
										   new Point(p.X + dx/3, p.Y + dy - dy/6)
									   });
			path.AddPolygon(new Point[]{
										   new Point(p.X + dx/2 - 1, p.Y + dy - dy/3 - 1),
										   new Point(p.X -1, p.Y + dy - dy/6),
										   new Point(p.X + dx, p.Y + dy - dy/6),
										   new Point(p.X + dx /2 -1, p.Y + dy - dy/3 -1)
									   });
			Region r = new Region(path);
			Region = r;
			this.Refresh();
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			// A move is allowed only for entries from the same grid while the pointer's screen Y
			// is strictly inside the grid's vertical bounds; X is not checked.
			Rectangle bounds = Rectangle.Empty;
			bounds.Location = m_grid.PointToScreen(Point.Empty);
			bounds.Size = m_grid.Size;

			
			if (drgevent.Data.GetDataPresent(typeof(TzFieldInfo)) &&  (drgevent.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo).Grid == m_grid
					&& drgevent.Y > bounds.Top && drgevent.Y < bounds.Bottom)
				drgevent.Effect = DragDropEffects.Move;
			else
				drgevent.Effect = DragDropEffects.None;
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			// The grid's MakeDragDrop handles the drop, and then the form disposes itself.
			// base.Dispose() still runs this class's Dispose(bool) override.
			if (drgevent.Data.GetDataPresent(typeof(TzFieldInfo)))
			{
				m_grid.MakeDragDrop(drgevent);
				base.Dispose();
			}
			else
				base.OnDragDrop(drgevent);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (path != null)
					path.Dispose();
				if (ArrowsGraphics != null)
					ArrowsGraphics.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Same styles as the base class, except that the extended style drops the topmost flag.
		/// </summary>
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ClassStyle = 0x0008;
				createParams.Style = unchecked((int)0x56000000);
				createParams.ExStyle = 0x00000080; //WS_EX_TOOLWINDOW
				createParams.Parent = IntPtr.Zero;
				return createParams;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			Graphics gr = pevent.Graphics;
			this.ArrowsGraphics = gr;
			// Fills the whole bounding rectangle; the Region clips the fill to the arrow shapes.
			gr.FillRectangle(brush, ArrowsRectangle);
		}
	}
}
