/*
 * A control that lists a grid's hidden columns as stacked header-like rows. The user can restore a
 * column by double-clicking its row or by dragging the row back onto the grid. Draw paints into an
 * off-screen bitmap, and OnPaintBackground copies that bitmap to the screen. FieldsTop, driven by
 * the scroll bar, shifts all rows up. Every add, insert or remove on the backing
 * TzFieldInfoCollection calls back into FieldResize, so the scroll state follows the row count. A
 * drag out of the list uses TzGridDraw's header form and a fresh arrow form, and the row is
 * removed only if IsMoved was set while DoDragDrop ran.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cursors = System.Windows.Forms.Cursors;

namespace PelriDor
{
	class TzGridFieldListBox : Control
	{
		int FieldHeight { get { return 18; } } 
		TzGrid grid;
		internal TzGridDraw gridDraw;
		VScrollBar vScrollBar;
		TzFieldInfoCollection FieldInfoCollection;
		/// <summary>
		/// Y offset of the first row. It is zero or negative, equal to -scrollValue * FieldHeight.
		/// </summary>
		int FieldsTop;
		bool isDown = false;
		/// <summary>
		/// Index of the row pressed for a possible drag, or -1 when there is none. It works
		/// together with isDown.
		/// </summary>
		int indColumn = -1;
		/// <summary>
		/// Back buffer that all drawing goes to. OnResize replaces it with one sized to the area
		/// left of the scroll bar.
		/// </summary>
		Bitmap t_bitmap = new Bitmap(10,10);
		Graphics t_gr;

		StringFormat stringFormat = StringFormat.GenericTypographic;
		Rectangle rectColumn = Rectangle.Empty;
		Rectangle rectColumnText = Rectangle.Empty;
		SolidBrush brushWhite = new SolidBrush(Color.White);
		SolidBrush brushBlack = new SolidBrush(Color.Black);
		SolidBrush brushBack = new SolidBrush(Color.FromArgb(236,233,216));

		internal TzGridFieldListBox(TzGrid grid, TzGridDraw gridDraw)
		{
			t_gr = Graphics.FromImage(t_bitmap);
			this.grid = grid;
			this.gridDraw = gridDraw;			
			
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.NoWrap;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;			
			this.FieldInfoCollection = new TzFieldInfoCollection(this);
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			AllowDrop = true;
			this.vScrollBar = new VScrollBar();
			this.vScrollBar.Enabled = false;
			vScrollBar.Visible = true;
			vScrollBar.Anchor = 0;
			vScrollBar.Name = "vScrollBar";
			vScrollBar.SmallChange = 1;
			vScrollBar.LargeChange = 3;
			vScrollBar.Minimum = 0;
			vScrollBar.Value = 0;
			vScrollBar.Maximum = 0;
			this.vScrollBar.ValueChanged +=new EventHandler(vScrollBar_ValueChanged);
			this.Controls.Add(vScrollBar);
			vScrollBar.Top = 1;
			rectColumn.X = 0;
			rectColumnText.X = 2;
		}
		public void Draw()
		{
			// Redraws the whole list into the back buffer and then only invalidates. The copy to
			// the screen happens in OnPaintBackground.
			t_gr.FillRectangle(brushWhite, this.ClientRectangle);
			if (stringFormat.Alignment != StringAlignment.Near)
			{
				stringFormat.Alignment = StringAlignment.Near;
			}
			for (int i=0; i < FieldInfoCollection.Count; i++)
			{
				// Row i starts at FieldsTop + 18 * i. With the scroll bar at 2, FieldsTop is -36,
				// so row 0 sits at -36 and row 2 at 0, the top edge.
				rectColumn.Y = rectColumnText.Y = FieldsTop + FieldHeight * i;
				t_gr.FillRectangle(brushBack, rectColumn);
				t_gr.DrawRectangle(Pens.Black, rectColumn);
				t_gr.DrawString(FieldInfoCollection[i].Description, Font, brushBlack, rectColumnText, stringFormat);
			}
			t_gr.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
			Invalidate();
		}

		public void FieldResize()
		{
			// Scrolling turns on only when the rows overflow. Five rows need 90 pixels, so at a
			// height of 80 the bar is enabled; otherwise the offset goes back to 0 and all rows
			// show from the top.
			if (FieldInfoCollection.Count * FieldHeight > Height)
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
		
		void FResize()
		{
			// One small step is one row, and LargeChange is the number of whole rows that fit. A
			// scroll bar's reachable Value stops at Maximum - LargeChange + 1, so 5 rows at height
			// 80 give Maximum 4, LargeChange 4 and a last Value of 1, which shows rows 1 to 4.
			vScrollBar.Maximum = FieldInfoCollection.Count - 1;
			vScrollBar.LargeChange = this.Height / FieldHeight;
		}		
		void vScrollBar_ValueChanged(object sender, EventArgs e)
		{
			FieldsTop = -vScrollBar.Value * FieldHeight;
			Draw();
		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Copies the prebuilt bitmap instead of clearing the background. With UserPaint and
			// double buffering set, this is all the painting the control does.
			e.Graphics.DrawImageUnscaled(t_bitmap, ClientRectangle);
		}
		protected override void OnDragDrop(DragEventArgs e)
		{
			// Accepts a dropped TzFieldInfo. It hides the grid column found by Name, appends the
			// entry without sorting, and sets IsMoved so the code that started the drag knows the
			// entry was taken.
			TzFieldInfo newColumnInfo = e.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo;

			if (newColumnInfo != null)
			{
				grid.Columns[newColumnInfo.Name].Visible = false;
				FieldInfoCollection.Add(newColumnInfo);
				newColumnInfo.IsMoved = true;

				FResize();
				FieldResize();
				Draw();
			}
			else
				base.OnDragDrop (e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			TzFieldInfo newColumnInfo = e.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo;

			// Only entries from this same grid are accepted as a move; anything else goes to the
			// base handler.
			if (newColumnInfo != null && (newColumnInfo.Grid == grid))
				e.Effect = DragDropEffects.Move;
			else
				base.OnDragOver (e);
		}
		 
		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
		{
			// While the drag continues, the floating header follows the cursor, offset by _dxdy.
			// On a drop or a cancel, both popup forms are hidden.
			if (e.Action == DragAction.Continue)
				gridDraw._formColumn.SetCoordDrag(Control.MousePosition - gridDraw._dxdy);
			else
			{
				gridDraw._formColumn.Hide();
				gridDraw._formArrows.Hide();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Integer division maps the click to a row: with FieldsTop -36, a click at Y 40 gives
			// (40 + 36) / 18 = 4. Clicks below the last row or over the scroll bar go to the base
			// handler.
			int i = (e.Y - FieldsTop) / FieldHeight;
			if (i < FieldInfoCollection.Count && e.X < vScrollBar.Left && e.Button == MouseButtons.Left)
			{
				if (e.Clicks == 2)
				{
					TzFieldInfo fi = FieldInfoCollection[i];
					MakeColumnVisible(fi);
				}
				else if (e.Clicks == 1)
				{
					indColumn = i;
					isDown = true; 
					// Offset from the cursor to the header's corner: 19 pixels up and half the
					// list width to the left.
					gridDraw._dxdy.Height = 19;
					gridDraw._dxdy.Width = (this.Width -1) / 2;
					gridDraw.DrawColumn(FieldInfoCollection[i].Description, rectColumn.Width + 1);
					gridDraw._formColumn.ColRectSize = new Size(rectColumn.Width + 1,17);
				}
			}
			else
			base.OnMouseDown (e);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// The first move after a press starts the drag. DoDragDrop blocks until the drop ends,
			// so the IsMoved check afterwards sees what the drop handler recorded. IsMoved is
			// cleared first so that an earlier drag can't leave it set.
			if (indColumn > -1 && isDown)
			{
				gridDraw._formColumn.SetCoordDrag(Control.MousePosition - gridDraw._dxdy);
				gridDraw._formColumn.Show();
				gridDraw._formColumn.BringToFront();
				// Each drag gets a new arrow form, which is disposed once DoDragDrop returns.
				gridDraw._formArrows = new TzFormArrows(grid);
				FieldInfoCollection[indColumn].IsMoved = false;
				this.DoDragDrop(FieldInfoCollection[indColumn], DragDropEffects.Move);

				if (FieldInfoCollection[indColumn].IsMoved)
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
		protected override void OnResize(EventArgs e)
		{
			// Puts the scroll bar against the right edge and sizes the row rectangles to the space
			// left of it, minus a 3-pixel margin. The text rectangle is 2 pixels narrower to match
			// its X of 2.
			this.vScrollBar.Left = Width - this.vScrollBar.Width - 1;
			this.vScrollBar.Height = Height - 2;
			rectColumnText.Height = rectColumn.Height = FieldHeight;
			rectColumn.Width = this.Width - this.vScrollBar.Width - 3;
			rectColumnText.Width = this.Width - this.vScrollBar.Width - 3 - 2;
	
			if (t_bitmap != null)
			{
				t_bitmap.Dispose();
				t_gr.Dispose();
			}
			// Math.Max keeps the bitmap at least 1 by 1, because the Bitmap constructor throws on
			// a zero or negative size, for example when the control is narrower than the scroll
			// bar.
			t_bitmap = new Bitmap(Math.Max(1, Width - vScrollBar.Width), Math.Max(1, Height));
			t_gr = Graphics.FromImage(t_bitmap);
			Draw();
			FieldResize();
			base.OnResize (e);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				vScrollBar.Dispose();
				stringFormat.Dispose();
			}
			base.Dispose (disposing);
		}

		internal void AddField(TzFieldInfo value)
		{
			// Inserts before the first Description that sorts after the new one, so the list stays
			// ordered. Equal descriptions go after the existing ones; adding "B" to A, C gives A,
			// B, C.
			int pos = this.FieldInfoCollection.Count;			
			for (int i = 0; i < FieldInfoCollection.Count; i++)	
				if (FieldInfoCollection[i].Description.CompareTo(value.Description ) > 0)
				{
					pos = i;
					break;
				}
			FieldInfoCollection.Insert(pos, value);
			Draw();
		}
		internal void RemoveField(TzFieldInfo value)
		{
			FieldInfoCollection.Remove(value);
			Draw();
		}

		void MakeColumnVisible(TzFieldInfo fi)
		{
			// The work is bracketed by BeginUpdate and EndUpdate. The column is found by name, its
			// entry is removed from this list, and the column is shown with its stored width.
			// ChangePlace gets the column's current index and the column count as the target, and
			// then the grid is told that its column order changed.
			grid.BeginUpdate();

			TzColumn	c = grid.Columns[fi.Name];
			int			index = grid.Columns.IndexOf(c);
			
			FieldInfoCollection.Remove(fi);			
			c.Visible = true;			
			c.RestoreWidth();
			grid.Columns.ChangePlace(index, grid.Columns.Count);
			grid.OnColumnsPlaceChanged();
			
			Draw();
			grid.EndUpdate();
		}
		public void Clear()
		{
			FieldInfoCollection.Clear();
			Draw();
		}
	}

	/// <summary>
	/// Drag payload and list entry for one hidden column. Name looks up the grid column,
	/// Description is the shown text, Grid lets drops from another grid be refused, and IsMoved
	/// reports whether a drop took the entry.
	/// </summary>
	class TzFieldInfo
	{
		public string Name = String.Empty;
		public string Description = String.Empty;
		public int Width;
		public TzGrid Grid;
		public bool IsMoved;

		public TzFieldInfo(string name, string description, int width, TzGrid grid)
		{
			Name = name;
			Description = description;
			Width = width;
			Grid = grid;
		}
	}
	/// <summary>
	/// Typed list for the field list box. Add, Insert and both removals call the owner's
	/// FieldResize; the indexer setter and the inherited Clear don't.
	/// </summary>
	class TzFieldInfoCollection : System.Collections.CollectionBase
	{
		TzGridFieldListBox owner;
		public TzFieldInfoCollection(TzGridFieldListBox listBox)
		{
			owner = listBox;
		}

		public TzFieldInfo this[int index]
		{
			get { return ((TzFieldInfo)(List[index])); }
			set {List[index] = value;}
		}
		public void Add(TzFieldInfo fieldInfo)
		{
			List.Add(fieldInfo);
			owner.FieldResize();
		}
		public void AddRange(TzFieldInfo[] values)
		{
			if (values != null)
				for (int i = 0; i < values.Length; i++)
					this.Add(values[i]);
		}

		public int IndexOf(TzFieldInfo value)
		{
			return(List.IndexOf(value));
		}
		public void Insert(int index, TzFieldInfo value)
		{
			List.Insert(index, value);
			owner.FieldResize();
		}
		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
			owner.FieldResize();
		}
		public void Remove(TzFieldInfo value)
		{
			List.Remove(value);
			owner.FieldResize();
		}
		public bool Contains(TzFieldInfo value)
		{
			return(List.Contains(value));
		}
		protected override void OnInsert(int index, object value)
		{
			// These checks reject any object whose runtime type isn't exactly TzFieldInfo, so
			// subclasses are refused too. A null value throws from the GetType call.
			if (value.GetType() != typeof(TzFieldInfo))
				throw new ArgumentException("1value must be of type TzFieldInfo.", "value"); 
		}

		protected override void OnRemove(int index, object value)
		{
			if (value.GetType() != typeof(TzFieldInfo))
				throw new ArgumentException("2value must be of type TzFieldInfo.", "value"); 
		}
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if (newValue.GetType() != typeof(TzFieldInfo))
				throw new ArgumentException("3newValue must be of type TzFieldInfo.", "newValue"); 
		}
		protected override void OnValidate(Object value)
		{
			if (value.GetType() != typeof(TzFieldInfo))
				throw new ArgumentException("4value must be of type TzFieldInfo."); 
		}
	}

}
