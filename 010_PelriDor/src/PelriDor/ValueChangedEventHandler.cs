/*
 * Callback signature receiving the cell whose value has just changed.
 */
namespace PelriDor
{
    public delegate void ValueChangedEventHandler(TzCell cell);
}
