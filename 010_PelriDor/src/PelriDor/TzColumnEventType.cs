/*
 * Kinds of column change that get reported, with None for no change.
 */
namespace PelriDor
{
    public enum TzColumnEventType
    {
        None,
        VisibleChanged,
        IndexChanged,
        WidthChanged
    }
}
