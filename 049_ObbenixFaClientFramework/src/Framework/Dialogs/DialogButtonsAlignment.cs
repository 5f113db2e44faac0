/*
 * Placement of a dialog's button row, left or right; Left is zero.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

public enum DialogButtonsAlignment
{
    Left,

    Right,
}
