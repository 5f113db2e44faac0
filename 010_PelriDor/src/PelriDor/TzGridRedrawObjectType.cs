/*
 * Scope of a grid redraw: nothing, everything, rows, columns or one cell.
 */
namespace PelriDor
{
    public enum TzGridRedrawObjectType
    {
        None,
        All,
        Row,
        Rows,
        Columns,
        Cell
    }
}
