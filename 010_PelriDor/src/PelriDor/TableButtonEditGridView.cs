/*
 * A DataGridView preset as a read-only, single-select, full-row list with columns sized to fill
 * the width, dotted cell separators and no borders. It keeps the selected row across header-click
 * sorting by remembering that row's value in column 0. Before each row paints it raises
 * RowPrePainted so the owner can restyle the row.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TableButtonEditGridView : DataGridView
    {
        /// <summary>
        /// Raised from OnRowPrePaint with the row about to be drawn, so style changes made in a
        /// handler apply to that same paint.
        /// </summary>
        public event Action<DataGridViewRow> RowPrePainted;

        private TzEventLocker locker = new TzEventLocker();
        
        public TableButtonEditGridView()
            : base()
            {
            RowTemplate.Height = 17;
            RowTemplate.ReadOnly = true;
            RowTemplate.Resizable = DataGridViewTriState.False;
            MultiSelect = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }

        /// <summary>
        /// Column 0's value identifies the row across the re-sort, so duplicate values re-select
        /// the first row that matches. The found row becomes current at the sorted column's cell.
        /// With no selected row, only the base sort runs.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            object prevRowKey = null;
            if (SelectedRows.Count > 0 && Columns.Count > 0)
                prevRowKey = SelectedRows[0].Cells[0].Value;
            base.OnColumnHeaderMouseClick(e);
            if (prevRowKey != null)
            {
                foreach (DataGridViewRow row in Rows)
                {
                    // Compared from the saved key, so a null cell in column 0 simply does not match.
                    if (prevRowKey.Equals(row.Cells[0].Value))
                    {
                        if (SortedColumn != null)
                            CurrentCell = row.Cells[SortedColumn.Index];
                        break;
                    }
                }
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                // Draws every part except borders, then dotted bottom and right lines one pixel
                // inside the cell; a cell spanning x 0 to 100 gets its right line at x 99. Handled
                // stops the default drawing, while header cells (index -1) are drawn as usual.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Border);
                Pen pen = new Pen(base.GridColor);
                pen.DashStyle = DashStyle.Dot;
                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                e.Handled = true;
            }
            base.OnCellPainting(e);
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            RowPrePainted?.Invoke(Rows[e.RowIndex]);
            // Row borders are dropped as well, so only the dotted cell lines separate the rows.
            e.PaintParts &= ~DataGridViewPaintParts.Border; //remove border painting
            base.OnRowPrePaint(e);
        }
   }
}
