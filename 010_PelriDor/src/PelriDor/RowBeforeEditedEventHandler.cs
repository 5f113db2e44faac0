/*
 * Callback receiving event arguments, a row and a column name.
 */
namespace PelriDor
{
    public delegate void RowBeforeEditedEventHandler(GridEventArgs args, TzRow row, string columnName);
}
