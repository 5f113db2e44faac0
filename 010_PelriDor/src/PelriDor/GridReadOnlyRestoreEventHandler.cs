/*
 * Callback signature receiving the read-only grid that an event concerns.
 */
namespace PelriDor
{
    public delegate void GridReadOnlyRestoreEventHandler(TzGridReadOnly grid);
}
