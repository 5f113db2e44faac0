/*
 * Callback receiving an edited row and the name of its column.
 */
namespace PelriDor
{
    public delegate void RowAfterEditedEventHandler(TzRow row, string columnName);
}
