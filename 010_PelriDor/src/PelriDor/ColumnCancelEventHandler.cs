/*
 * Callback signature passing a column together with a cancel flag.
 */
namespace PelriDor
{
    public delegate void ColumnCancelEventHandler(TzColumn column, bool cancel);
}
