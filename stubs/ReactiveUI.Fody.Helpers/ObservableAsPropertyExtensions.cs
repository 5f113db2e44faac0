// Stand-in for ReactiveUI.Fody.Helpers.ObservableAsPropertyExtensions: ToPropertyEx builds the
// ObservableAsPropertyHelper for an [ObservableAsProperty] property and keeps it per object and
// property name; the woven getter reads it back through HelperValue.
using System.Linq.Expressions;
using System.Reactive.Concurrency;
using System.Runtime.CompilerServices;

namespace ReactiveUI.Fody.Helpers;

public static class ObservableAsPropertyExtensions
{
    private static readonly ConditionalWeakTable<object, Dictionary<string, object>> Helpers = new();

    public static ObservableAsPropertyHelper<TRet> ToPropertyEx<TObj, TRet>(
        this IObservable<TRet> item,
        TObj source,
        Expression<Func<TObj, TRet>> property,
        TRet initialValue = default!,
        bool deferSubscription = false,
        IScheduler? scheduler = null)
        where TObj : ReactiveObject
    {
        var name = ((MemberExpression)property.Body).Member.Name;
        var helper = item.ToProperty(source, name, initialValue, deferSubscription, scheduler ?? RxApp.MainThreadScheduler);
        var helpers = Helpers.GetOrCreateValue(source);
        lock (helpers)
            helpers[name] = helper;
        return helper;
    }

    /// <summary>
    /// Called by the woven getter: the helper's value once ToPropertyEx ran for the property, else
    /// the value the property's own backing field holds.
    /// </summary>
    public static TRet HelperValue<TRet>(object source, string propertyName, TRet fallback)
    {
        if (!Helpers.TryGetValue(source, out var helpers))
            return fallback;
        lock (helpers)
            return helpers.TryGetValue(propertyName, out var helper) ? ((ObservableAsPropertyHelper<TRet>)helper).Value : fallback;
    }
}
