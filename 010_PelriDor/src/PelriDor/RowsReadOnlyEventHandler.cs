/*
 * Callback signature that receives an array of read-only rows only.
 */
namespace PelriDor
{
    public delegate void RowsReadOnlyEventHandler(TzRowReadOnly[] rows);
}
