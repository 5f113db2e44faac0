/*
 * Renders the floating header image shown while a column is dragged, and owns the two no-focus
 * popup forms used during a drag: the header form and the arrow indicator. DrawColumn replaces the
 * header form's bitmap, which that form then paints at its own rectangle. The public _dxdy and
 * _szHeader fields are state that callers such as the field list box read and write directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	class TzGridDraw
	{
		Font font;

		SolidBrush brush = new SolidBrush(Color.FromArgb(236,233,216));
		SolidBrush brushBlack = new SolidBrush(Color.Black);
		const int FieldHeight = 17;
		public bool StartDD = false;
		public Size _dxdy = Size.Empty;
		public Size _szHeader = Size.Empty;
		StringFormat strFormat = StringFormat.GenericTypographic;
		
			
		internal TzFormColumn   _formColumn;
		internal TzFormArrows	_formArrows;

		public TzGridDraw(Form form, TzGrid grid)
		{
			this.font = grid.Font;
			_formColumn = new TzFormColumn();
			_formArrows = new TzFormArrows(grid);		
			
			strFormat.Alignment = StringAlignment.Near;
			strFormat.LineAlignment = StringAlignment.Center;
			strFormat.FormatFlags = StringFormatFlags.NoWrap;
			strFormat.Trimming = StringTrimming.EllipsisCharacter;
		}

		/// <summary>
		/// The previous bitmap is disposed before a new one is made, so repeated drags don't pile
		/// up GDI bitmaps. The fill and border drawn after DrawButton cover its face, which leaves
		/// a flat header with a black outline.
		/// </summary>
		public void DrawColumn(string text, int width)
		{
			if (_formColumn.btm_column != null)
				_formColumn.btm_column.Dispose();
			_formColumn.btm_column = new Bitmap(width, FieldHeight);
			Graphics gr = Graphics.FromImage(_formColumn.btm_column);
			ControlPaint.DrawButton(gr,0, 0,width, FieldHeight, ButtonState.Checked);
			gr.FillRectangle(brush, 0, 0, width, FieldHeight);
			gr.DrawRectangle(Pens.Black, 0, 0, width - 1, FieldHeight - 1);
			gr.DrawString(text, font, brushBlack, new Rectangle(2,0, width - 4,FieldHeight) ,strFormat );
		}
		public void Dispose()
		{
			if (this._formArrows != null)
				this._formArrows.Dispose();
			if (this._formColumn != null)
				this._formColumn.Dispose();
			strFormat.Dispose();
		}		
	}
}
