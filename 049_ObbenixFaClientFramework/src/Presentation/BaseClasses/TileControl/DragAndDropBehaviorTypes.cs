namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;

/// <summary>
/// Flags: combine values, e.g. CanDrag | CanDrop = 6.
/// </summary>
[Flags]
public enum DragAndDropBehaviorTypes
{
    /// <summary>
    /// No drag and drop support
    /// </summary>
    None = 0,

    /// <summary>
    /// Drag and drop to order tiles in the tenant settings
    /// </summary>
    InternalOrdering = 1,

    /// <summary>
    /// Drag and drop to move tiles to other groups
    /// </summary>
    CanDrag = 2,

    /// <summary>
    /// Drag and drop to receive tiles from a drag action from other tiles
    /// </summary>
    CanDrop = 4,
}
