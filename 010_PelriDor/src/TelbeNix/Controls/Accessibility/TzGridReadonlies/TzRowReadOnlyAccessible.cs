/*
 * Exposes one read-only grid row as a Row whose children are its visible cells, each paired with
 * its column in the grid's column order. Children, name and index are recomputed from the grid on
 * every access, so they follow changes in column visibility without any caching.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelriDor;

namespace TelbeNix.Controls.Accessibility.TzGridReadonlies
{
    public class TzRowReadOnlyAccessible : AccessibleObject
    {
        private TzRowReadOnly row;
        private TzGridReadOnly grid;
        private TzGridReadOnlyAccessible parent;

        public TzRowReadOnlyAccessible(TzRowReadOnly row, TzGridReadOnlyAccessible parent, TzGridReadOnly grid)
        {
            this.row = row;
            this.parent = parent;
            this.grid = grid;
        }

        public override AccessibleRole Role => AccessibleRole.Row;

        public override AccessibleObject Parent => parent;

        public override AccessibleObject GetChild(int index)
        {
            // VisibleCells is rebuilt on each read, so this call walks every grid column up to
            // three times.
            if (index < 0 || index >= VisibleCells.Count)
            {
                return null;
            }

            return new TzCellReadOnlyAccessible(VisibleCells[index].cell, VisibleCells[index].column, this);
        }

        public override int GetChildCount()
        {
            return VisibleCells.Count;
        }

        public override string Name
        {
            get
            {
                // Named by the first visible cell, so a first column Name holding Smith gives
                // Name: Smith; an empty value falls back to Row and the index.
                if (VisibleCells.Count > 0)
                {
                    var firstCell = VisibleCells[0].cell;
                    var firstColumn = VisibleCells[0].column;
                    if (firstCell != null && firstColumn != null)
                    {
                        var value = firstCell.Value?.ToString();
                        if (!string.IsNullOrEmpty(value))
                        {
                            return $"{firstColumn.Name}: {value}";
                        }
                    }
                }

                return $"Row {Index}";
            }
        }

        /// <summary>
        /// Finds the row by reference in a linear scan of the data source; -1 means no data source,
        /// no row or no match, giving the name Row -1.
        /// </summary>
        private int Index
        {
            get
            {
                if (grid.DataSource == null || row?.Row == null)
                {
                    return -1;
                }

                for (var i = 0; i < grid.DataSourceRowsCount; i++)
                {
                    if (ReferenceEquals(grid.DataSource[i], row.Row))
                    {
                        return i;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// Keeps a column only when both it and the row's cell are visible; a cell whose lookup
        /// throws is left out rather than failing the whole list.
        /// </summary>
        private List<(TzCellReadOnly cell, TzColumnReadOnly column)> VisibleCells
        {
            get
            {
                var result = new List<(TzCellReadOnly, TzColumnReadOnly)>();
                if (row?.Row == null || grid.Columns == null)
                {
                    return result;
                }

                foreach (var column in grid.Columns)
                {
                    if (column != null && column.Visible)
                    {
                        try
                        {
                            var cell = row[column.Name];
                            if (cell != null && cell.Visible)
                            {
                                result.Add((cell, column));
                            }
                        }
                        catch
                        {
                            // Skip if cell cannot be accessed
                        }
                    }
                }

                return result;
            }
        }
    }
}
