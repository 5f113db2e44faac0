/*
 * Whether an edit control's button sits on the left or right.
 */
namespace PelriDor
{
    public enum TzButtonEditStyle
    {
        ButtonLeft,
        ButtonRight
    }
}
