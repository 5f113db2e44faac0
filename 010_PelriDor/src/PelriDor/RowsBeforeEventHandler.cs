/*
 * Callback receiving row-set event arguments and the array of affected rows.
 */
namespace PelriDor
{
    public delegate void RowsBeforeEventHandler(GridRowsEventArgs args, TzRow[] rows);
}
