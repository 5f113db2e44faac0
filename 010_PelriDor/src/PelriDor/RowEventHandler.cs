/*
 * Callback signature that receives a single row and nothing else.
 */
namespace PelriDor
{
    public delegate void RowEventHandler(TzRow row);
}
