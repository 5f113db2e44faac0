// Stand-in for ReactiveUI.WinForms: change notification for the properties of Windows Forms
// controls and components, which announce a change of X through an event named XChanged (for
// example Text/TextChanged, EditValue/EditValueChanged), so that bindings carry the user's edits
// back to the view model.
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Reflection;
using ReactiveUI;

namespace ReactiveUI.Winforms;

public class WinformsCreatesObservableForProperty : ICreatesObservableForProperty
{
    public int GetAffinityForObject(Type type, string propertyName, bool beforeChanged = false) =>
        !beforeChanged && typeof(Component).IsAssignableFrom(type) && ChangedEvent(type, propertyName) != null ? 8 : 0;

    public IObservable<IObservedChange<object?, object?>> GetNotificationForProperty(object sender, Expression expression, string propertyName, bool beforeChanged = false, bool suppressWarnings = false)
    {
        var changed = ChangedEvent(sender.GetType(), propertyName)
            ?? throw new InvalidOperationException($"{sender.GetType().Name} has no {propertyName}Changed event.");
        return Observable.Create<IObservedChange<object?, object?>>(observer =>
        {
            Action raise = () => observer.OnNext(new ObservedChange<object?, object?>(sender, expression, default));
            var handler = Handler(changed.EventHandlerType!, raise);
            changed.AddEventHandler(sender, handler);
            return () => changed.RemoveEventHandler(sender, handler);
        });
    }

    private static EventInfo? ChangedEvent(Type type, string propertyName) =>
        type.GetEvent(propertyName + "Changed", BindingFlags.Public | BindingFlags.Instance);

    /// <summary>A delegate of the event's own type that runs the action, whatever its arguments.</summary>
    private static Delegate Handler(Type handlerType, Action raise)
    {
        var parameters = handlerType.GetMethod("Invoke")!.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        var body = Expression.Invoke(Expression.Constant(raise));
        return Expression.Lambda(handlerType, body, parameters).Compile();
    }
}
