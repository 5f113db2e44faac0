/*
 * Callback receiving event arguments and an array of read-only rows.
 */
namespace PelriDor
{
    public delegate void RowsReadOnlyBeforeEventHandler(GridEventArgs args, TzRowReadOnly[] rows);
}
