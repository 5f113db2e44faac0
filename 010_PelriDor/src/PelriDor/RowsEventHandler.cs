/*
 * Callback signature that receives an array of rows and nothing else.
 */
namespace PelriDor
{
    public delegate void RowsEventHandler(TzRow[] rows);
}
