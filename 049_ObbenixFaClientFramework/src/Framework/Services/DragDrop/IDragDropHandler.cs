namespace Obbenix.Fa.Client.Framework.Framework.Services.DragDrop;

/// <summary>
/// CanHandle selects the handler, CanAcceptDrop decides about the drop, and HandleDrop performs it.
/// </summary>
public interface IDragDropHandler<TControl>
{
    /// <summary>
    /// A handler can specify if it can handle a drop.
    /// </summary>
    bool CanHandle(TControl control, string[] files);

    /// <summary>
    /// A handler can determine if it can accept a drop that it has been requested to handle.
    /// </summary>
    bool CanAcceptDrop(TControl control, string[] files);

    /// <summary>
    /// Handle the drop.
    /// </summary>
    /// <returns>Return true if the drop got handled. False if the handler could not handle it.</returns>
    bool HandleDrop(TControl control, string[] files);
}
