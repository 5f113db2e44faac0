/*
 * Exposes a read-only grid as a Table whose children are one accessible row per data-source row,
 * each wrapper built fresh on request.
 */
using System.Windows.Forms;
using PelriDor;

namespace TelbeNix.Controls.Accessibility.TzGridReadonlies
{
    public class TzGridReadOnlyAccessible : Control.ControlAccessibleObject
    {
        private TzGridReadOnly grid;

        private const string DEFAULT_GRID_NAME = "TzGridReadOnly";

        public TzGridReadOnlyAccessible(TzGridReadOnly grid) : base(grid)
        {
            this.grid = grid;
        }

        public override AccessibleRole Role => AccessibleRole.Table;

        public override AccessibleObject GetChild(int index)
        {
            // Indexes 0 to DataSourceRowsCount minus 1 are valid; anything else yields no child.
            if (index < 0 || index >= grid.DataSourceRowsCount)
            {
                return null;
            }

            // The wrapper may hold a null row when the data source is missing or indexing it
            // throws.
            var row = GetRowByIndex(index);
            return new TzRowReadOnlyAccessible(row, this, grid);
        }

        public override int GetChildCount()
        {
            return grid.DataSourceRowsCount;
        }

        public override string Name
        {
            get
            {
                // Falls back to the fixed default name only when the grid's Name is null.
                return grid.Name ?? DEFAULT_GRID_NAME;
            }

            set
            {
                base.Name = value;
            }
        }

        private TzRowReadOnly GetRowByIndex(int index)
        {
            if (grid.DataSource == null || index < 0 || index >= grid.DataSourceRowsCount)
            {
                return null;
            }

            // Any exception from reading the data source is swallowed and reported as null.
            try
            {
                var dataRow = grid.DataSource[index];
                return new TzRowReadOnly(dataRow);
            }
            catch
            {
                return null;
            }
        }
    }
}
