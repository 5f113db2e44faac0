/*
 * Saves and restores each grid column's width, visibility and display position through an
 * IStateManager. Each column is stored under a key built from a grid id (or the view's name) and
 * the column's name, so a layout only comes back under the grid id it was saved with.
 */
using System.Linq.Expressions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;

namespace Obbenix.Fa.Client.Views.Common.StateManagement.Extensions;

public static class GridControlStateManagerExtensions
{
    /// <summary>
    /// Saving and loading share this array, so both sides store and read back exactly these three
    /// properties.
    /// </summary>
    private static readonly Expression<Func<GridColumn, object>>[] propertyExpressions =
    [
        x => x.Width,
        x => x.Visible,
        x => x.VisibleIndex,
    ];
    public static void SaveGridLayout(this IStateManager stateManager, GridView gridView, string? gridId = null)
    {
        foreach (GridColumn column in gridView.Columns)
        {
            stateManager.SaveProperties(GetColumnId(gridId, gridView, column), column, propertyExpressions);
        }
    }

    public static void RestoreGridLayout(this IStateManager stateManager, GridView gridView, string? gridId = null)
    {
        var visibleIndices = new Dictionary<GridColumn, int>();
        foreach (GridColumn column in gridView.Columns)
        {
            // Columns are loaded one by one in collection order under the same keys used when
            // saving; the display order is applied afterwards in ascending index order.
            stateManager.LoadProperties(GetColumnId(gridId, gridView, column), column, propertyExpressions);
            // Records the index as it stands right after this column's own load, before the loads
            // of later columns run.
            visibleIndices[column] = column.VisibleIndex;
        }

        // Columns left with a negative index are skipped, so they keep the state the load gave
        // them.
        foreach (var pair in visibleIndices.Where(p => p.Value >= 0).OrderBy(p => p.Value))
        {
            pair.Key.VisibleIndex = pair.Value;
        }
    }

    private static string GetColumnId(string? gridId, GridView gridView, GridColumn column)
    {
        // Example: gridId null, a view named "gridView1" and a column "colName" give
        // "gridView1.colName".
        gridId ??= gridView.Name;

        return gridId + "." + column.Name;
    }
}
