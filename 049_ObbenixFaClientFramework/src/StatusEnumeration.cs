/// <summary>
/// Defines the status of an item.
/// </summary>
public enum StatusEnumeration
{
    /// <summary>
    /// No specific status enumeration value.
    /// </summary>
    None,

    /// <summary>
    /// Indicates that an item is selected.
    /// </summary>
    Selected,

    /// <summary>
    /// Indicates that an item has focus.
    /// </summary>
    Focused,

    /// <summary>
    /// Indicates that an item is the current item.
    /// </summary>
    Current,

    /// <summary>
    /// Indicates that an item is pressed.
    /// </summary>
    Pressed,
}
