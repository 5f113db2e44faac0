using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;

namespace Obbenix.Fa.Client.Framework.Framework.Services.DragDrop;

/// <summary>
/// Default implementation of drag-drop handler registry that stores handlers
/// and coordinates drop operations across multiple handlers.
/// Handlers are stored in reverse registration order (last registered = first tried).
/// </summary>
public class DragDropHandlerRegistry : IDragDropHandlerRegistry
{
    /// <summary>
    /// Index 0 holds the most recently registered handler; every lookup walks from there.
    /// </summary>
    private readonly List<HandlerRegistration> _handlers = new();
    /// <summary>
    /// Guards only the list itself; handlers are called on a snapshot outside the lock so they may
    /// register or unregister without deadlocking.
    /// </summary>
    private readonly object _lock = new();

    /// <summary>
    /// Registers a handler and returns a disposable to unregister it
    /// </summary>
    public IDisposable RegisterHandler<TControl>(IDragDropHandler<TControl> handler, CompositeDisposable disposables)
    {
        if (handler is null) throw new ArgumentNullException(nameof(handler));
        if (disposables is null) throw new ArgumentNullException(nameof(disposables));

        HandlerRegistration registration;
        lock (_lock)
        {
            registration = new HandlerRegistration(handler, typeof(TControl));
            // Add to the beginning so last registered is first
            _handlers.Insert(0, registration);
        }

        // Disposing removes this exact registration, even when the same handler was registered
        // more than once.
        var disposable = Disposable.Create(() => UnregisterHandler(registration));
        // Tying the registration to the caller's CompositeDisposable removes the handler when that
        // owner is disposed.
        disposables.Add(disposable);
        return disposable;
    }

    /// <summary>
    /// Finds the first handler that can handle the drop without checking if drop is actually accepted
    /// </summary>
    public bool HasHandler<TControl>(TControl control, string[] files)
    {
        if (control is null || files is null || files.Length == 0) return false;

        HandlerRegistration[] handlersCopy;
        lock (_lock)
        {
            handlersCopy = _handlers.ToArray();
        }

        var controlType = typeof(TControl);

        foreach (var registration in handlersCopy)
        {
            // Matching is by exact generic type, so a handler registered for a base control type
            // is not used for a derived TControl.
            if (registration.ControlType != controlType) continue;

            try
            {
                var handler = (IDragDropHandler<TControl>)registration.Handler;
                if (handler.CanHandle(control, files))
                {
                    return true;
                }
            }
            catch
            {
                continue;
            }
        }

        return false;
    }

    /// <summary>
    /// Asks the first handler that can handle the drop whether it accepts it
    /// </summary>
    public bool CanAcceptDrop<TControl>(TControl control, string[] files)
    {
        if (control is null || files is null || files.Length == 0) return false;

        HandlerRegistration[] handlersCopy;
        lock (_lock)
        {
            handlersCopy = _handlers.ToArray();
        }

        var controlType = typeof(TControl);

        foreach (var registration in handlersCopy)
        {
            // Type safety check - ensure handler is for correct control type
            if (registration.ControlType != controlType) continue;

            try
            {
                var handler = (IDragDropHandler<TControl>)registration.Handler;
                if (handler.CanHandle(control, files))
                {
                    // Only the first handler whose CanHandle is true decides; later handlers are
                    // never asked even if this one refuses.
                    return handler.CanAcceptDrop(control, files);
                }
            }
            catch
            {
                continue;
            }
        }

        return false;
    }

    /// <summary>
    /// Handles the drop with the first handler that can handle it
    /// </summary>
    public bool TryHandle<TControl>(TControl control, string[] files)
    {
        if (control is null || files is null || files.Length == 0) return false;

        HandlerRegistration[] handlersCopy;
        lock (_lock)
        {
            handlersCopy = _handlers.ToArray();
        }

        var controlType = typeof(TControl);

        foreach (var registration in handlersCopy)
        {
            // Type safety check - ensure handler is for correct control type
            if (registration.ControlType != controlType) continue;

            try
            {
                var handler = (IDragDropHandler<TControl>)registration.Handler;

                // Check if handler can handle this drop
                if (!handler.CanHandle(control, files)) continue;

                // A handler that rejects the drop still consumes it
                if (!handler.CanAcceptDrop(control, files)) return true;

                // Handle with this handler
                return handler.HandleDrop(control, files);
            }
            catch
            {
                continue;
            }
        }

        return false;
    }

    /// <summary>
    /// Removes all handlers registered in this registry
    /// </summary>
    public void Clear()
    {
        lock (_lock)
        {
            _handlers.Clear();
        }
    }

    private void UnregisterHandler(HandlerRegistration registration)
    {
        lock (_lock)
        {
            _handlers.Remove(registration);
        }
    }

    /// <summary>
    /// Internal record to store handler with its control type for type safety
    /// </summary>
    private record HandlerRegistration(object Handler, Type ControlType);
}
