/*
 * Callback signature receiving a read-only row and a read-only column together.
 */
namespace PelriDor
{
    public delegate void CellROColumnEventHandler(TzRowReadOnly row, TzColumnReadOnly column);
}
