/*
 * Callback signature receiving a column and an index for deletion events.
 */
namespace PelriDor
{
    public delegate void ColumnDeleteEventHandler(TzColumn column, int index);
}
