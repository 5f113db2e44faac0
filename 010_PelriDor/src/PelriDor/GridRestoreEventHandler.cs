/*
 * Callback signature receiving the editable grid that an event concerns.
 */
namespace PelriDor
{
    public delegate void GridRestoreEventHandler(TzGrid grid);
}
