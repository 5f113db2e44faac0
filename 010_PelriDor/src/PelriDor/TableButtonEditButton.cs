/*
 * A button with its own drop-down menu: once the menu has items, a small downward triangle is
 * drawn near the right edge. A left click inside the triangle's area opens the menu, and any other
 * click goes to the base button. The menu's opening and closing are re-raised as this control's
 * events, and clicking an item closes the menu.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor
{
	public class TableButtonEditButton : TzButton
	{
        private Padding padding;
		public new ToolStripItemCollection Items
		{
			get
			{
				return ContextMenuStrip.Items; 
			}
		}
			
		/// <summary>
		/// x1 and x2 are offsets from the right edge and y1 and y2 from the vertical middle, shared
		/// by the hit test and the painting.
		/// </summary>
		private static int x1 = 14;
		private static int x2 = 6;
		private static int y1 = 4;
		private static int y2 = 4;
		
		private Brush brush = Brushes.Black;

		public event CancelEventHandler MenuOpening;
		public event ToolStripDropDownClosedEventHandler MenuClosed;
		
		public TableButtonEditButton() : base()
		{
			ContextMenuStrip = new TzContextMenuStrip();
			ContextMenuStrip.Opening += new CancelEventHandler(menu_Opening);
			ContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(menu_Closed);
			ContextMenuStrip.ItemAdded += new ToolStripItemEventHandler(menu_ItemAdded);
			ContextMenuStrip.ItemRemoved += new ToolStripItemEventHandler(menu_ItemRemoved);
			ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(menu_ItemClicked);
		}
		
		private bool isVisibleMenu
		{
			get { return ContextMenuStrip != null && ContextMenuStrip.Items.Count > 0; }
		}
				
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			// For Width 80 and Height 24, the hit area is X from 65 to 75 and Y from 7 to 17, both
			// inclusive, a margin of 2 around the triangle's band.
			if (isVisibleMenu && 
				mevent.Button == MouseButtons.Left && 
				mevent.X > Width - x1 - 2 && 
				mevent.X < Width - x2 + 2 &&
				mevent.Y > Height / 2 - y1 - 2 && 
				mevent.Y < Height / 2 + y2 + 2 )
			{
				if(!ContextMenuStrip.Visible)
				{
					// Showing at (1, Height - 1) places the menu just under the button's bottom
					// edge.
					ContextMenuStrip.Show(this, new Point(1, Height - 1));
				}
			}
			else
			{
				base.OnMouseDown(mevent);
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (isVisibleMenu && Width > x1 && Height > y1 + y2)
			{
				// For Width 80 and Height 24, the points are (68,11), (73,11) and (70,14).
				Point[] points = { new Point(Width - (x1 - 2), Height / 2 - 1), new Point(Width - (x2 + 1), Height / 2 - 1), new Point( Width - (x1 + x2) / 2, Height / 2 + 2) };
				pevent.Graphics.FillPolygon(brush, points);
			}
		}
		
		protected override Padding DefaultPadding
		{
			get 
			{
				// Right padding is 5 with more than one item, otherwise 0.
				if(Items.Count > 1)
				{
					padding.Right = 5;
				}
				else
				{
					padding.Right = 0;
				}
				return padding; 
			}
		}
		
		void menu_Opening(object sender, CancelEventArgs e)
		{
			if (MenuOpening != null)
			{
				MenuOpening(sender, e);
			}
		}

        void menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (MenuClosed != null)
            {
                MenuClosed(sender, e);
            }
        }

		void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ContextMenuStrip.Close(ToolStripDropDownCloseReason.ItemClicked);
		}
		
		/// <summary>
		/// Repainting lets the triangle appear or vanish as the item count moves to or from zero.
		/// </summary>
		void menu_ItemRemoved(object sender, ToolStripItemEventArgs e){ Invalidate();}
		void menu_ItemAdded(object sender, ToolStripItemEventArgs e){Invalidate();}
	}
}
