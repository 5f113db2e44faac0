/*
 * Callback signature reporting a column and which kind of change occurred.
 */
namespace PelriDor
{
    public delegate void ColumnChangedEventHandler(TzColumn column, TzColumnEventType eventType);
}
