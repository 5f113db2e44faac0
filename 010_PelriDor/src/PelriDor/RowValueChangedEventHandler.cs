/*
 * Callback receiving a row and the cell whose value changed.
 */
namespace PelriDor
{
    public delegate void RowValueChangedEventHandler(TzRow row, TzCell cell);
}
