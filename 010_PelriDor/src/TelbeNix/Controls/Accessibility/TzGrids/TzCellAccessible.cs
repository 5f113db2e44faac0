/*
 * Exposes one editable grid cell as a Cell under its row object, reporting the cell's string value
 * as its value and as part of its name.
 */
using System.Windows.Forms;
using PelriDor;

namespace TelbeNix.Controls.Accessibility.TzGrids
{
    public class TzCellAccessible : AccessibleObject
    {
        private TzCell cell;
        private TzColumn column;
        private TzRowAccessible parent;

        public TzCellAccessible(TzCell cell, TzColumn column, TzRowAccessible parent)
        {
            this.cell = cell;
            this.column = column;
            this.parent = parent;
        }

        public override AccessibleRole Role => AccessibleRole.Cell;

        public override AccessibleObject Parent => parent;

        public override string Value
        {
            get
            {
                return cell.StringValue ?? string.Empty;
            }
        }

        public override string Name
        {
            get
            {
                // Name joins column and text, so column Qty holding 5 reads Qty: 5; a missing
                // column reads Unknown.
                var columnName = column?.Name ?? "Unknown";
                var value = cell?.StringValue ?? string.Empty;
                return $"{columnName}: {value}";
            }
        }
    }
}
