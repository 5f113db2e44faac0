/*
 * Callback receiving event arguments, a row index and a column name.
 */
namespace PelriDor
{
    public delegate void RowReadOnlyBeforeEditedEventHandler(GridEventArgs args, int rowIndex, string columnName);
}
