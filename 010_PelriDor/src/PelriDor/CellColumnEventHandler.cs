/*
 * Callback signature receiving the cell and the column an event concerns.
 */
namespace PelriDor
{
    public delegate void CellColumnEventHandler(TzCell cell, TzColumn column);
}
