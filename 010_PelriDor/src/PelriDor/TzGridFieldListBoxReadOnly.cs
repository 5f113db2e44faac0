/*
 * An owner-drawn list of field descriptions, one 18-pixel row each, drawn into an offscreen bitmap
 * that OnPaintBackground copies to the screen. A single click arms a drag, and moving the mouse
 * starts drag-and-drop with the field info. When a drop target sets IsMoved, the row is removed
 * here. Dropping a field info from the same grid onto this list hides its grid column and appends
 * the row. A double click or MakeColumnVisible(name) removes the row and shows its column again in
 * the grid. FieldResize and FResize keep the scrollbar tied to the row count and the visible
 * height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor
{
	internal class TzGridFieldListBoxReadOnly : Control
	{
		private TzGridReadOnly grid;
		internal TzGridDrawReadOnly gridDraw;
		private VScrollBar vScrollBar;
		private TzFieldInfoReadOnlyCollection FieldInfoCollection;
		/// <summary>
		/// Index of the row pressed for dragging; -1 means none.
		/// </summary>
		private int indColumn = -1;
		private StringFormat stringFormat = StringFormat.GenericTypographic;
		private Rectangle rectColumn = Rectangle.Empty;
		private Rectangle rectColumnText = Rectangle.Empty;
		private int FieldHeight{ get{return 18;} }
		/// <summary>
		/// Y offset of the first row, zero or negative; scrollbar value 3 gives -3*18 = -54.
		/// </summary>
		private int FieldsTop;
		private SolidBrush brushWhite = new SolidBrush(Color.White);
		private SolidBrush brushBlack = new SolidBrush(Color.Black);
		private SolidBrush brushBack = new SolidBrush(Color.FromArgb(236, 233, 216));
		private bool isDown;
		private Bitmap t_bitmap;
		private Graphics t_gr;

		internal TzGridFieldListBoxReadOnly(TzGridReadOnly grid, TzGridDrawReadOnly gridDraw)
		{
			// A 10x10 placeholder lets Draw run before the first OnResize creates a bitmap of the
			// real size.
			t_bitmap = new Bitmap(10,10);
			t_gr = System.Drawing.Graphics.FromImage(t_bitmap);
			this.grid = grid;
			this.gridDraw = gridDraw;
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.NoWrap;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			FieldInfoCollection = new TzFieldInfoReadOnlyCollection(this);
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.DoubleBuffer,true);
			AllowDrop = true;

			vScrollBar = new VScrollBar();
			vScrollBar.Enabled = false;
			vScrollBar.Visible = true;
			vScrollBar.Anchor = AnchorStyles.None;
			vScrollBar.Name = "vScrollBar";
			vScrollBar.SmallChange = 1;
			vScrollBar.LargeChange = 3;
			vScrollBar.Minimum = 0;
			vScrollBar.Value = 0;
			vScrollBar.Maximum = 0;			
			vScrollBar.ValueChanged += new EventHandler(vScrollBar_ValueChanged);
			Controls.Add(vScrollBar);			
			vScrollBar.Top = 1;
			rectColumn.X = 0;
			rectColumnText.X = 2;
		}

		#region EVENTS
		private void vScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			FieldsTop = -vScrollBar.Value * FieldHeight;
			Draw();
		}
		#endregion

		#region DRAWING
		public void Draw()
		{			
			t_gr.FillRectangle(brushWhite,ClientRectangle);			
			if(stringFormat.Alignment!=StringAlignment.Near)
				stringFormat.Alignment = StringAlignment.Near;
			for(int i=0;i<FieldInfoCollection.Count;i++)
			{
				// Row i is drawn at FieldsTop + 18*i; rows outside the bitmap are clipped.
				rectColumn.Y = rectColumnText.Y = FieldsTop + FieldHeight * i;
				t_gr.FillRectangle(brushBack,rectColumn);
				t_gr.DrawRectangle(System.Drawing.Pens.Black,rectColumn);
				t_gr.DrawString(FieldInfoCollection[i].Description,Font,brushBlack,rectColumnText,stringFormat);
			}
			t_gr.DrawRectangle(System.Drawing.Pens.Black,0,0,Width-1,Height-1);
			// Invalidate makes the control repaint, and OnPaintBackground copies the fresh bitmap
			// to the screen.
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.DrawImageUnscaled(t_bitmap,ClientRectangle);
		}
		#endregion

		#region DRAG AND DROP
		/// <summary>
		/// The dropped row is appended at the end, not sorted in as AddField does, and IsMoved
		/// tells the drag source that the move happened.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			TzFieldInfoReadOnly fi = e.Data.GetData(typeof(TzFieldInfoReadOnly)) as TzFieldInfoReadOnly;	
			if(fi != null)
			{
				grid.Columns[fi.Name].Visible = false;
				FieldInfoCollection.Add(fi);
				fi.IsMoved = true;
				FResize();
				FieldResize();
				Draw();
			}
			else
				base.OnDragDrop (e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			TzFieldInfoReadOnly fi = e.Data.GetData(typeof(TzFieldInfoReadOnly)) as TzFieldInfoReadOnly;	
			// Only field infos whose Grid is this same grid instance get the Move effect.
			if(fi != null && fi.Grid == this.grid)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
				base.OnDragOver (e);
		}

		/// <summary>
		/// While dragging, the floating column image follows the mouse minus the grab offset; on
		/// drop or cancel, it and the arrows form are hidden.
		/// </summary>
		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
		{
			if(e.Action == DragAction.Continue)
			{
				gridDraw._formColumn.SetCoordDrag(MousePosition - gridDraw._dxdy);
			}
			else
			{
				gridDraw._formColumn.Hide();
				gridDraw._formArrows.Hide();
			}
		}
		#endregion

		#region MOUSE EVENTS
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Maps the click to a row, for example FieldsTop -36 and e.Y 20 give (20+36)/18 = 3;
			// clicks on the scrollbar are excluded.
			int ind = (e.Y - FieldsTop)/FieldHeight;
			if(ind < FieldInfoCollection.Count && e.X < vScrollBar.Left && e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				if(e.Clicks == 2)
				{
					TzFieldInfoReadOnly fi = FieldInfoCollection[ind];
					MakeColumnVisible(fi);
				}
				else if(e.Clicks == 1)
				{
					indColumn = ind;
					isDown = true;
					// The grab offset is 19 pixels down and half the control's width across, and
					// the column image is built at row width + 1 by 17.
					gridDraw._dxdy.Height = 19;
					gridDraw._dxdy.Width = (Width-1)/2;
					gridDraw.DrawColumn(FieldInfoCollection[ind].Description,rectColumn.Width+1);
					gridDraw._formColumn.ColRectSize = new System.Drawing.Size(rectColumn.Width+1,17);
				}
			}
			else
				base.OnMouseDown (e);
		}


		/// <summary>
		/// DoDragDrop does not return until the drag ends. If the drop is on this same list,
		/// OnDragDrop appends the same object again and Remove drops its first occurrence, so the
		/// row moves to the end.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(indColumn > -1 && isDown)
			{
				gridDraw._formColumn.SetCoordDrag(MousePosition - gridDraw._dxdy);
				gridDraw._formColumn.Show();
				gridDraw._formColumn.BringToFront();
				gridDraw._formArrows = new TzFormArrowsReadOnly(grid);
				FieldInfoCollection[indColumn].IsMoved = false;
				DoDragDrop(FieldInfoCollection[indColumn],DragDropEffects.Move);	
				if(FieldInfoCollection[indColumn].IsMoved)
				{
					FieldInfoCollection.Remove(FieldInfoCollection[indColumn]);
					FResize();
					FieldResize();
					Draw();
				}
				gridDraw._formArrows.Dispose();
				indColumn = -1;
				isDown = false;
			}
			else
				base.OnMouseMove (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			isDown = false;
			base.OnMouseUp (e);
		}
		#endregion

		#region MISC
		/// <summary>
		/// Scrolling turns on only when the rows are taller than the control, for example 20 rows *
		/// 18 = 360 &gt; 300; otherwise the list is reset to the top.
		/// </summary>
		public void FieldResize()
		{
			if(FieldInfoCollection.Count*FieldHeight > Height)
			{
				vScrollBar.Enabled = true;
				FResize();
			}
			else
			{
				vScrollBar.Enabled = false;					
				FieldsTop = 0;
			}
		}

		/// <summary>
		/// With 20 rows and height 300, Maximum is 19 and LargeChange 16. The highest value the
		/// scrollbar can reach is 19-16+1 = 4, so FieldsTop goes down to -72 and the last row sits
		/// at 270.
		/// </summary>
		private void FResize()
		{
			vScrollBar.Maximum = FieldInfoCollection.Count-1;
			vScrollBar.LargeChange = Height/FieldHeight;
		}

		/// <summary>
		/// The scrollbar sits at the right edge inside the 1-pixel border. The bitmap is rebuilt at
		/// no less than 1x1, then redrawn before the scroll state is checked against the new
		/// height.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			vScrollBar.Left = Width - vScrollBar.Width - 1;
			vScrollBar.Height = Height - 2;
			rectColumnText.Height = rectColumn.Height = FieldHeight;
			rectColumn.Width = Width - vScrollBar.Width -3;
			rectColumnText.Width = Width - vScrollBar.Width -3 -2;
			if(t_bitmap != null)
			{
				t_bitmap.Dispose();
				t_gr.Dispose();
			}
			t_bitmap = new Bitmap(Math.Max(1, Width - vScrollBar.Width),Math.Max(1, Height));
			t_gr = Graphics.FromImage(t_bitmap);
			Draw();
			FieldResize();
			base.OnResize (e);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				vScrollBar.Dispose();
				stringFormat.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Inserts before the first row whose description sorts after the new one, so a list
		/// already in order stays in order; equal descriptions go after the existing ones.
		/// </summary>
		internal void AddField(TzFieldInfoReadOnly value)
		{
			int index = FieldInfoCollection.Count;			
			for(int i=0;i<FieldInfoCollection.Count;i++)
			{
				if(FieldInfoCollection[i].Description.CompareTo(value.Description)>0)
				{
					index = i;
					break;
				}
			}
			FieldInfoCollection.Insert(index,value);
			Draw();
		}

		internal void RemoveField(TzFieldInfoReadOnly value)
		{
			FieldInfoCollection.Remove(value);
			Draw();
		}

		/// <summary>
		/// Finds the first row with a matching column name and returns false when no row matches.
		/// </summary>
		internal bool MakeColumnVisible(string columnName)
		{
			TzFieldInfoReadOnly fi = null;
			foreach(TzFieldInfoReadOnly item in FieldInfoCollection)
			{
				if(item.Name == columnName)
				{
					fi = item;
					break;
				}
			}
			if(fi != null)
			{
				MakeColumnVisible(fi);
				return true;
			}
			else
				return false;
		}

		private void MakeColumnVisible(TzFieldInfoReadOnly fi)
		{
			grid.BeginUpdate();
			// The column's index is read before it is made visible and passed with the column
			// count to ChangePlace. BeginUpdate and EndUpdate wrap these grid changes.
			int oldInd = grid.Columns.IndexOf(grid.Columns[fi.Name]);
			FieldInfoCollection.Remove(fi);
			grid.Columns[fi.Name].Visible = true;
			grid.Columns.ChangePlace(oldInd,grid.Columns.Count);
			Draw();
			grid.EndUpdate();
		}

		/// <summary>
		/// CollectionBase.Clear skips the collection's Remove, so FieldResize is not called here,
		/// and the scrollbar keeps its state until the next add, remove or resize.
		/// </summary>
		public void Clear()
		{
			FieldInfoCollection.Clear();
			Draw();
		}

		#endregion
	}
}
