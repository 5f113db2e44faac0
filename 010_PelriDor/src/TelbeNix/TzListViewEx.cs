using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelbeNix
{
    /// <summary>
    /// A details list view that can hold controls in its cells (a button over a row's first
    /// column, ...): each embedded control covers its cell, filled or docked to a side of it, and
    /// follows it when the list scrolls, resizes or changes.
    /// </summary>
    public class TzListViewEx : ListView
    {
        private sealed class EmbeddedControl
        {
            public Control Control;
            public int Column;
            public int Row;
            public DockStyle Dock;
        }

        private readonly List<EmbeddedControl> embedded = new List<EmbeddedControl>();

        public TzListViewEx()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        /// <summary>Puts the control into the cell of the column and row (indexes), docked as given within the cell.</summary>
        public void AddEmbeddedControl(Control control, int column, int row, DockStyle dock = DockStyle.Fill)
        {
            embedded.Add(new EmbeddedControl { Control = control, Column = column, Row = row, Dock = dock });
            // The row is fixed when the control is added; the check skips rows that no longer
            // exist.
            control.Click += (s, e) => { if (row < Items.Count) Items[row].Selected = true; };
            Controls.Add(control);
            PlaceEmbeddedControls();
        }

        /// <summary>The control in the cell; null when there is none.</summary>
        public Control GetEmbeddedControl(int column, int row) =>
            embedded.FirstOrDefault(e => e.Column == column && e.Row == row)?.Control;

        public void RemoveEmbeddedControl(Control control)
        {
            EmbeddedControl entry = embedded.FirstOrDefault(e => e.Control == control);
            if (entry == null)
                return;
            embedded.Remove(entry);
            // The control is only detached, not disposed; the caller keeps it.
            Controls.Remove(control);
        }

        private void PlaceEmbeddedControls()
        {
            foreach (EmbeddedControl entry in embedded)
            {
                // A cell that does not exist hides its control; with no columns at all, column 0
                // still counts and covers the whole row.
                if (entry.Row >= Items.Count || entry.Column >= Math.Max(Columns.Count, 1))
                {
                    entry.Control.Visible = false;
                    continue;
                }
                Rectangle cell = GetCellBounds(Items[entry.Row], entry.Column);
                entry.Control.Bounds = Dock(cell, entry.Control.Size, entry.Dock);
                // Controls scrolled above or below the client area are hidden instead of being
                // drawn over the header or border.
                entry.Control.Visible = cell.Bottom > 0 && cell.Top < ClientSize.Height;
            }
        }

        private Rectangle GetCellBounds(ListViewItem item, int column)
        {
            Rectangle row = item.Bounds;
            if (Columns.Count == 0)
                return row;
            int left = row.Left;
            // Cells are walked in display order, since columns can be reordered; example: widths
            // 100 and 80 shown in reverse order put column 0 at 80 past the row's left edge.
            foreach (ColumnHeader header in Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex))
            {
                if (header.Index == column)
                    return new Rectangle(left, row.Top, header.Width, row.Height);
                left += header.Width;
            }
            // An index of no column gives the whole row.
            return row;
        }

        private static Rectangle Dock(Rectangle cell, Size size, DockStyle dock)
        {
            switch (dock)
            {
                // A docked control keeps its own width or height, clamped to the cell; example:
                // 30x30 docked right in a 100x20 cell at (0,40) gives (70,40,30,20).
                case DockStyle.Left: return new Rectangle(cell.Left, cell.Top, Math.Min(size.Width, cell.Width), cell.Height);
                case DockStyle.Right: return new Rectangle(cell.Right - Math.Min(size.Width, cell.Width), cell.Top, Math.Min(size.Width, cell.Width), cell.Height);
                case DockStyle.Top: return new Rectangle(cell.Left, cell.Top, cell.Width, Math.Min(size.Height, cell.Height));
                case DockStyle.Bottom: return new Rectangle(cell.Left, cell.Bottom - Math.Min(size.Height, cell.Height), cell.Width, Math.Min(size.Height, cell.Height));
                // Undocked controls keep their own size at the cell's top-left corner and can
                // overflow it.
                case DockStyle.None: return new Rectangle(cell.Location, size);
                default: return cell;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            PlaceEmbeddedControls();
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            PlaceEmbeddedControls();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PlaceEmbeddedControls();
        }

        protected override void WndProc(ref Message m)
        {
            // Placement runs after the base call, so the list has already scrolled.
            base.WndProc(ref m);
            // WM_PAINT, WM_HSCROLL, WM_VSCROLL and WM_MOUSEWHEEL move the cells.
            if (m.Msg == 0x000F || m.Msg == 0x0114 || m.Msg == 0x0115 || m.Msg == 0x020A)
                PlaceEmbeddedControls();
        }
    }
}
