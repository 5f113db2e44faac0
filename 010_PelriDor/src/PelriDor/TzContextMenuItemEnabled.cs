/*
 * Conditions under which a context menu item is enabled, from always to particular selections.
 */
namespace PelriDor
{
    public enum TzContextMenuItemEnabled
    {
        None,
        Always,
        OnRow,
        OnRows,
        OnColumn,
        OnColumns,
        OnColumnCanSort,
        OnOneRow,
        OnCell
    }
}
