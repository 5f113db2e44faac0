/*
 * Exposes an editable grid as a Table whose children are accessible wrappers around its Rows,
 * created anew on each GetChild call.
 */
using System.Windows.Forms;
using PelriDor;

namespace TelbeNix.Controls.Accessibility.TzGrids
{
    public class TzGridAccessible : Control.ControlAccessibleObject
    {
        private TzGrid grid;

        private const string DEFAULT_GRID_NAME = "TzGrid";

        public TzGridAccessible(TzGrid grid) : base(grid)
        {
            this.grid = grid;
        }

        public override AccessibleRole Role => AccessibleRole.Table;

        public override AccessibleObject GetChild(int index)
        {
            // Any index outside 0 to Rows.Count minus 1 returns null instead of throwing.
            if (index < 0 || index >= grid.Rows.Count)
            {
                return null;
            }

            return new TzRowAccessible(grid.Rows[index], this, grid);
        }

        public override int GetChildCount()
        {
            return grid.Rows.Count;
        }

        public override string Name
        {
            get
            {
                // Only a null grid Name falls back to the fixed default name.
                return grid.Name ?? DEFAULT_GRID_NAME;
            }

            set
            {
                base.Name = value;
            }
        }
    }
}
