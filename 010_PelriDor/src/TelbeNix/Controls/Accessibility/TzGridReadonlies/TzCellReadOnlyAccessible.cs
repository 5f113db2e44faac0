/*
 * Exposes one read-only grid cell to accessibility tools as a Cell, parented to its row object and
 * reporting the cell's value as text.
 */
using System.Windows.Forms;
using PelriDor;

namespace TelbeNix.Controls.Accessibility.TzGridReadonlies
{
    public class TzCellReadOnlyAccessible : AccessibleObject
    {
        private TzCellReadOnly cell;
        private TzColumnReadOnly column;
        private TzRowReadOnlyAccessible parent;

        public TzCellReadOnlyAccessible(TzCellReadOnly cell, TzColumnReadOnly column, TzRowReadOnlyAccessible parent)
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
                return cell?.Value?.ToString() ?? string.Empty;
            }
        }

        public override string Name
        {
            get
            {
                // A missing column reads Unknown and a null cell or value reads empty, so column
                // Amount holding 12 gives Amount: 12.
                var columnName = column?.Name ?? "Unknown";
                var value = cell?.Value?.ToString() ?? string.Empty;
                return $"{columnName}: {value}";
            }
        }
    }
}
