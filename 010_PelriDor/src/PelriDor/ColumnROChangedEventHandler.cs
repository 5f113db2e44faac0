/*
 * Callback signature reporting a read-only column and the kind of change.
 */
namespace PelriDor
{
    public delegate void ColumnReadOnlyChangedEventHandler(TzColumnReadOnly column, TzColumnEventType eventType);
}
