/*
 * Provides two buttons that carry a context menu of items. TzPopupButton stays disabled until an
 * item is added and disables itself again when the last one is removed. A click on it performs a
 * single item directly, or opens the menu under the button when there are several.
 * TzPopupAlwaysButton splits its face: the rightmost 16 pixels open the menu, and the rest clicks
 * the first checked menu item or, failing that, the button itself. Both close the menu, raise
 * ItemClicked with the clicked item, and draw a small arrow when they have items to show.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor
{
	public class TzPopupButton: TzButton
	{
		public TzPopupButton()
		{
			menu = new TzContextMenuStrip();
			menu.ItemAdded += menu_ItemAdded;
			menu.ItemRemoved += menu_ItemRemoved;
			menu.ItemClicked += menu_ItemClicked;
			Enabled = false;
        }

		public ToolStripItemCollection Items
		{
			get
			{
				return menu.Items;
            }
        }

		protected override void OnClick(EventArgs ea)
		{
			base.OnClick(ea);
			// With no items, the click does nothing beyond the base Click event.
			if(Items.Count > 1)
				menu.Show(this, new Point(1, Height - 1));
			else if(Items.Count > 0)
				Items[0].PerformClick();
        }

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if(Items.Count > 1 && Width > 10)
			{
				// Draws a small downward triangle near the right edge. Width 100 and Height 20
				// give the points (88,9), (93,9) and (90,12).
				Point[] arrow = new Point[]{ new Point(Width - 12, Height / 2 - 1), new Point(Width - 7, Height / 2 - 1), new Point(Width - 10, Height / 2 + 2) };
				pevent.Graphics.FillPolygon(brush, arrow);
            }
        }

		protected override Padding DefaultPadding
		{
			get
			{
				// Adds 5 pixels of right padding only when the arrow is drawn, to leave room for
				// it.
				if(Items.Count > 1)
					padding.Right = 5;
				else
					padding.Right = 0;
				return padding;
            }
        }
		
		public TzContextMenuStrip MenuStrip
		{
			get{ return menu; }
        }

		#region Menu events
		private void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The menu is closed explicitly before the handlers run.
			menu.Close(ToolStripDropDownCloseReason.ItemClicked);
			if(ItemClicked != null)
				ItemClicked(e.ClickedItem);
        }

		private void menu_ItemRemoved(object sender, ToolStripItemEventArgs e)
		{
			if(menu.Items.Count == 0)
				Enabled = false;
        }

		private void menu_ItemAdded(object sender, ToolStripItemEventArgs e)
		{
			Enabled = true;
        }
		#endregion
		
		private TzContextMenuStrip menu;
		private Brush brush = Brushes.Black;
		
		public event ItemClickedEventHandler ItemClicked;
		public delegate void ItemClickedEventHandler(ToolStripItem item);

		private Padding padding;
    }

	public class TzPopupAlwaysButton: TzButton
	{
		public TzPopupAlwaysButton()
		{
			menu = new TzContextMenuStrip();
			menu.ItemClicked += menu_ItemClicked;
        }

		public ToolStripItemCollection Items
		{
			get
			{
				return menu.Items;
            }
        }

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				// While the lock is held, OnClick skips the base click, so any Click raised during
				// the base mouse-up is dropped and the click is decided below instead. The finally
				// block releases the lock even if the base call throws.
				lockClick.Lock();
				base.OnMouseUp(e);
			}
			finally
			{
				lockClick.Unlock();
            }
			if(e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
			{
				int count = Items.Count;
				if(count == 0)
				{
					PerformClick();
					return;
				}
				// With Width 100, an X below 84 counts as the main face, and an X of 84 or more
				// opens the menu.
				if(e.X < Width - 16)
				{
					ToolStripMenuItem selected = null;
					// Only ToolStripMenuItem entries are tested for Checked, and the first checked
					// one wins.
					foreach(ToolStripItem item in Items)
					{
						if(!(item is ToolStripMenuItem))
							continue;
						ToolStripMenuItem m1 = (ToolStripMenuItem) item;
						if(m1.Checked)
						{
							selected = m1;
							break;
                        }
                    }
					if(selected != null)
						selected.PerformClick();
					else
						PerformClick();
					return;
                }
				if(count > 0)
					menu.Show(this, new Point(1, Height - 1));
			}
        }


		protected override void OnClick(EventArgs ea)
		{
			if(!lockClick.Locked)
				base.OnClick(ea);
        }

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if(Items.Count > 0 && Width > 10)
			{
				Point[] arrow = new Point[]{ new Point(Width - 12, Height / 2 - 1), new Point(Width - 7, Height / 2 - 1), new Point(Width - 10, Height / 2 + 2) };
				pevent.Graphics.FillPolygon(brush, arrow);
            }
        }

		protected override Padding DefaultPadding
		{
			get
			{
				if(Items.Count > 1)
					padding.Right = 5;
				else
					padding.Right = 0;
				return padding;
            }
        }
		
		#region Menu events
		private void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			menu.Close(ToolStripDropDownCloseReason.ItemClicked);
			if(ItemClicked != null)
				ItemClicked(e.ClickedItem);
        }
		#endregion
		
		private TzContextMenuStrip menu;
		private Brush brush = Brushes.Black;
		
		public event ItemClickedEventHandler ItemClicked;
		public delegate void ItemClickedEventHandler(ToolStripItem item);

		private Padding padding;
		private IxtaVik.TzEventLocker lockClick = new IxtaVik.TzEventLocker(true, null);
    }
}
