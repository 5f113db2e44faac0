/*
 * Callback signature that receives a single read-only row and nothing else.
 */
namespace PelriDor
{
    public delegate void RowReadOnlyEventHandler(TzRowReadOnly row);
}
