/*
 * Callback receiving event arguments and the row they concern.
 */
namespace PelriDor
{
    public delegate void RowBeforeEventHandler(GridEventArgs args, TzRow row);
}
