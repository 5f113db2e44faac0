/*
 * Holds the helpers used while a grid column is dragged: the arrow marker form and a TzFormColumn,
 * whose bitmap DrawColumn renders as an image of the dragged column header.
 */
using System.Drawing;
using System.Windows.Forms;
using T = IxtaVik;

namespace PelriDor
{
    internal class TzGridDrawReadOnly
    {

        public bool StartDD;

        internal TzFormColumn _formColumn;
        internal TzFormArrowsReadOnly _formArrows;
        private Font font;
        private SolidBrush brush = new SolidBrush(Color.FromArgb(236, 233, 216));
        private SolidBrush brushBlack = new SolidBrush(Color.Black);

        public Size _dxdy = Size.Empty;
        public Size _szHeader = Size.Empty;

        StringFormat strFormat = StringFormat.GenericTypographic;

        public TzGridDrawReadOnly(Form form, TzGridReadOnly grid)
        {
            // The font is captured once, so later font changes on the grid are not picked up.
            font = grid.Font;
            _formColumn = new TzFormColumn();
            _formArrows = new TzFormArrowsReadOnly(grid);

            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.FormatFlags = StringFormatFlags.NoWrap;
            strFormat.Trimming = StringTrimming.EllipsisWord;
        }

        /// <summary>
        /// Replaces the previous bitmap with a header image width wide and 17 px high. The image
        /// has a light fill, a one-pixel black border, and text with 2 px side margins, centred
        /// vertically on one line and cut with an ellipsis.
        /// </summary>
        public void DrawColumn(string text, int width)
        {
            if (_formColumn.btm_column != null)
                _formColumn.btm_column.Dispose();

            _formColumn.btm_column = new Bitmap(width, 17);

            Graphics g = Graphics.FromImage(_formColumn.btm_column);
            ControlPaint.DrawButton(g, 0, 0, width, 17, ButtonState.Flat);
            g.FillRectangle(brush, 0, 0, width, 17);
            g.DrawRectangle(Pens.Black, 0, 0, width - 1, 16);
            g.DrawString(text, font, brushBlack, new System.Drawing.Rectangle(2, 0, width - 4, 17), strFormat);
        }
        public void Dispose()
        {
            if (_formArrows != null) _formArrows.Dispose();
            if (_formColumn != null) _formColumn.Dispose();
            strFormat.Dispose();
        }
    }
}
