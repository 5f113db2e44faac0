/*
 * Callback signature receiving a read-only column and an index for deletions.
 */
namespace PelriDor
{
    public delegate void ColumnReadOnlyDeleteEventHandler(TzColumnReadOnly column, int index);
}
