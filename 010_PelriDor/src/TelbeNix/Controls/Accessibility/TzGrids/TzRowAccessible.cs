/*
 * Exposes one editable grid row as a Row whose children are its visible cells, paired with their
 * columns in the grid's column order. The cell list, name and index are rebuilt from the grid on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelriDor;

namespace TelbeNix.Controls.Accessibility.TzGrids
{
    public class TzRowAccessible : AccessibleObject
    {
        private TzRow row;
        private TzGrid grid;
        private TzGridAccessible parent;

        public TzRowAccessible(TzRow row, TzGridAccessible parent, TzGrid grid)
        {
            this.row = row;
            this.parent = parent;
            this.grid = grid;
        }

        public override AccessibleRole Role => AccessibleRole.Row;

        public override AccessibleObject Parent => parent;

        public override AccessibleObject GetChild(int index)
        {
            // Each VisibleCells read walks all grid columns, so one child lookup costs up to three
            // walks.
            if (index < 0 || index >= VisibleCells.Count)
            {
                return null;
            }

            return new TzCellAccessible(VisibleCells[index].cell, VisibleCells[index].column, this);
        }

        public override int GetChildCount()
        {
            return VisibleCells.Count;
        }

        public override string Name
        {
            get
            {
                // A row whose first visible cell is Code holding A1 is named Code: A1; a null or
                // empty value names it Row and its index.
                if (VisibleCells.Count > 0)
                {
                    var firstCell = VisibleCells[0].cell;
                    var firstColumn = VisibleCells[0].column;
                    if (firstCell != null && firstColumn != null)
                    {
                        var value = firstCell.StringValue;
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
        /// Here -1 comes only from a null Rows; otherwise the result is whatever IndexOf returns.
        /// </summary>
        private int Index => grid.Rows?.IndexOf(row) ?? -1;

        private List<(TzCell cell, TzColumn column)> VisibleCells
        {
            get
            {
                var result = new List<(TzCell, TzColumn)>();
                // A row without cells or a grid without columns yields no children at all.
                if (row?.Cells == null || grid.Columns == null)
                {
                    return result;
                }

                foreach (var column in grid.Columns)
                {
                    if (column != null && column.Visible)
                    {
                        // A cell lookup that throws just drops that column from the list.
                        try
                        {
                            var cell = row[column];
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
