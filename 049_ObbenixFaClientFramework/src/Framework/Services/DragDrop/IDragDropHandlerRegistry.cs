using System.Reactive.Disposables;

namespace Obbenix.Fa.Client.Framework.Framework.Services.DragDrop;

/// <summary>
/// Handlers are looked up per control type and checked against the dropped file paths.
/// </summary>
public interface IDragDropHandlerRegistry
{
    /// <summary>
    /// Register a drag and drop handler. A composite subscription is used to unregister the handler when it is disposed.
    /// </summary>
    IDisposable RegisterHandler<TControl>(IDragDropHandler<TControl> handler, CompositeDisposable disposables);

    /// <summary>
    /// Check that there exist a handler for a control.
    /// </summary>
    bool HasHandler<TControl>(TControl control, string[] files);

    /// <summary>
    /// Check that the control can accept drop.
    /// </summary>
    bool CanAcceptDrop<TControl>(TControl control, string[] files);

    /// <summary>
    /// Try to handle a drop.
    /// </summary>
    /// <returns>Return true if the drop handler could handle the drop.</returns>
    bool TryHandle<TControl>(TControl control, string[] files);

    /// <summary>
    /// Clear all drop handlers.
    /// </summary>
    void Clear();
}
