/*
 * Makes a grid column commit its in-place editor's value as soon as it changes, instead of waiting
 * for the cell to lose focus.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Obbenix.Fa.Client.Views.Common.Helpers
{
    public static class GridControlHelper
    {
        /// <summary>
        /// Throws if the default view is not a GridView. The row is updated only when PostEditor
        /// succeeds. The repository item is added to the grid once, even across repeated calls.
        /// </summary>
        public static void UpdateViewImmediately(this GridControl gridControl, GridColumn column, RepositoryItem repositoryItem)
        {
            GridView gridView = gridControl.DefaultView as GridView ?? throw new Exception("Invalid default view");
            repositoryItem.EditValueChanged += (s, e) =>
            {
                if (gridView.PostEditor())
                {
                    gridView.UpdateCurrentRow();   
                }
            };

            if (!gridControl.RepositoryItems.Contains(repositoryItem))
            {
                gridControl.RepositoryItems.Add(repositoryItem);
            }
            column.ColumnEdit = repositoryItem;
        }
    }
}
