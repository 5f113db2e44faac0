/*
 * Callback signature that receives a single column and nothing else.
 */
namespace PelriDor
{
    public delegate void ColumnEventHandler(TzColumn column);
}
