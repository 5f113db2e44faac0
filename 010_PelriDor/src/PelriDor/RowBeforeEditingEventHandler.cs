/*
 * Same shape as the before-edited callback: arguments, row and column name.
 */
namespace PelriDor
{
    public delegate void RowBeforeEditingEventHandler(GridEventArgs args, TzRow row, string columnName);
}
