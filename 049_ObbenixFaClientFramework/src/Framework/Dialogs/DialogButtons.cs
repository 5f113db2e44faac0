namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

/// <summary>
/// Defines the buttons that can be shown in a dialog message.
/// </summary>
public enum DialogButtons
{
    /// <summary>
    /// None is 0 and is the default when no buttons are set.
    /// </summary>
    None,
    OK,
    OKCancel,
    /// <summary>
    /// Cancel only (the report job's preview dialog); the window manager shows no button row for it.
    /// </summary>
    Cancel,
}
