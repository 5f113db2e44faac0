/*
 * Callback identifying the edited row by index, plus its column name.
 */
namespace PelriDor
{
    public delegate void RowReadOnlyAfterEditedEventHandler(int rowIndex, string columnName);
}
