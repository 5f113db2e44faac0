/*
 * Callback signature passing a read-only column together with a cancel flag.
 */
namespace PelriDor
{
    public delegate void ColumnReadOnlyCancelEventHandler(TzColumnReadOnly column, bool cancel);
}
