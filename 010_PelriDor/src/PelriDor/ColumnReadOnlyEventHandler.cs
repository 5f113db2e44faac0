/*
 * Callback signature that receives a single read-only column and nothing else.
 */
namespace PelriDor
{
    public delegate void ColumnReadOnlyEventHandler(TzColumnReadOnly column);
}
