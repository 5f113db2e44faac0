/*
 * Keeps report option values in a string-keyed dictionary and exposes them three ways so bindings
 * can treat each key as a property: as dynamic members, as indexer entries and as type-descriptor
 * properties. Writes go through the indexer, which updates the dictionary under a lock and then
 * raises PropertyChanging and PropertyChanged. When an ISynchronizeInvoke is supplied and the
 * caller is on another thread, those events are marshalled through it. WhenAnyValue turns the
 * change events for one key into an observable, and SafeCast adapts stored arrays such as object[]
 * or long[] to int[]. ToDictionary copies the options out and MergeFromDictionary writes them back
 * in.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Linq;
using System.Linq.Expressions;
using ReactiveUI;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

public class DynamicOptionsViewModel : DynamicObject, ICustomTypeDescriptor, INotifyPropertyChanged, INotifyPropertyChanging

{
    private readonly object thisLock = new object();
    private Dictionary<string, object> dictionary = new Dictionary<string, object>();
    /// <summary>
    /// When set and InvokeRequired is true, change events are raised through Invoke instead of on
    /// the setting thread.
    /// </summary>
    private System.ComponentModel.ISynchronizeInvoke syncronzeInvoke;

    public DynamicOptionsViewModel() : this(null)
    {
    }

    public DynamicOptionsViewModel(System.ComponentModel.ISynchronizeInvoke value = null)
    {
        syncronzeInvoke = value;
    }

    public bool ContainsOption(string key)
    {
        return dictionary.ContainsKey(key);
    }

    /// <summary>
    /// ToList copies the keys, so callers can enumerate them while options are added or removed.
    /// </summary>
    public IEnumerable<string> OptionKeys => dictionary.Keys.ToList();

    public T GetSafeOption<T>(string key, T defValue = default!)
    {
        // A missing key returns defValue, but a present value of another type fails the cast with
        // InvalidCastException rather than falling back.
        return dictionary.TryGetValue(key, out var value) ? (T)value : defValue;
    }
    public bool TryGetOption(string key, out object value)
    {
        return this.dictionary.TryGetValue(key, out value!);
    }

    /// <summary>
    /// Array values whose element types differ are converted element by element. Any other value is
    /// cast directly, which throws if the stored type does not match T.
    /// </summary>
    public bool TryGetOption<T>(string key, out T value)
    {
        if (dictionary.TryGetValue(key, out var v))
        {
            if (TryConvertToTargetType(v, out value))
                return true;

            value = (T)v;
            return true;
        }

        value = default!;
        return false;
    }

    /// <summary>
    /// Returns false, leaving the caller to cast, when obj is not an array, when T is not an array
    /// type, or when the element types already match. For example, a stored long[] requested as
    /// int[] is converted, while an int[] requested as int[] returns false.
    /// </summary>
    private static bool TryConvertToTargetType<T>(object obj, out T value)
    {
        if (obj is Array sourceArray && typeof(T).IsArray)
        {
            var targetElementType = typeof(T).GetElementType();
            var sourceElementType = sourceArray.GetType().GetElementType();

            if (targetElementType != null && sourceElementType != targetElementType)
            {
                var converted = ConvertArray(sourceArray, targetElementType);
                value = (T)(object)converted;
                return true;
            }
        }

        value = default!;
        return false;
    }

    private static Array ConvertArray(Array sourceArray, Type targetElementType)
    {
        var targetArray = Array.CreateInstance(targetElementType, sourceArray.Length);

        for (int i = 0; i < sourceArray.Length; i++)
        {
            var elementValue = ConvertArrayElement(sourceArray.GetValue(i), targetElementType);
            targetArray.SetValue(elementValue, i);
        }

        return targetArray;
    }

    /// <summary>
    /// Nulls stay null and compatible elements are kept. IConvertible elements go through
    /// Convert.ChangeType, so 3L becomes int 3 and an out-of-range value throws OverflowException.
    /// Anything else is returned unchanged, and SetValue in ConvertArray then throws
    /// InvalidCastException if it does not fit.
    /// </summary>
    private static object ConvertArrayElement(object element, Type targetElementType)
    {
        if (element == null)
            return null;

        if (targetElementType.IsAssignableFrom(element.GetType()))
            return element;

        if (element is IConvertible)
            return Convert.ChangeType(element, targetElementType);

        return element;
    }

    public void RemoveOption(string key)
    {
        dictionary.Remove(key);
    }

    /// <summary>
    /// Existing keys in target are overwritten, so values from source win.
    /// </summary>
    private static void MergeDictionary(
        IDictionary<string, object> source,
        IDictionary<string, object> target)
    {
        foreach (var item in source)
            target[item.Key] = item.Value;
    }

    public object this[string name]
    {
        get
        {
            // The read throws KeyNotFoundException for an unknown name; use TryGetOption when the
            // key may be missing.
            lock (thisLock)
            {
                return dictionary[name];
            }
        }

        set
        {
            object oldValue = null;
            lock (thisLock)
            {
                // A new key leaves oldValue null, so setting a new key to null raises neither
                // event, while a new non-null value raises both.
                if (dictionary.ContainsKey(name))
                {
                    oldValue = dictionary[name];
                }
            }

            if (oldValue != value)
            {
                // Handlers run outside the lock, so they may use the indexer from any thread.
                OnPropertyChanging(name);
            }

            lock (thisLock)
            {
                dictionary[name] = value;
            }

            // Equals compares by value, so storing a boxed 5 over another boxed 5 raises no
            // PropertyChanged.
            if (!Equals(oldValue, value))
            {
                OnPropertyChanged(name);
            }
        }
    }

    /// <summary>
    /// The starting value is read when this method is called, not when a subscriber subscribes.
    /// Each subscription then emits only later values that differ from the last one it saw.
    /// </summary>
    public IObservable<T> WhenAnyValue<T>(string propertyName, bool initPublish = false)
    {
        INotifyPropertyChanged propertyChanged = this;
        var propertyValue = default(T);
        if (ContainsOption(propertyName))
        {
            propertyValue = SafeCast<T>(this[propertyName]);
        }
        var result = Observable.Defer(() =>
        {
            // This copy is made per subscription, so each subscriber tracks its own last value.
            var lastValue = propertyValue;
            return Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                   handler => propertyChanged.PropertyChanged += handler,   // subscribe
                   handler => propertyChanged.PropertyChanged -= handler)   // unsubscribe
                .Where(args => args.EventArgs.PropertyName == propertyName)  // filter event
                .Select(_ =>
                {
                    var current = this[propertyName];
                    var v = current != DBNull.Value ? SafeCast<T>(current) : default;

                    if (!Equals(lastValue, v))
                    {
                        lastValue = v;
                        return v;
                    }

                    // Unchanged values become default here, and for reference and nullable types
                    // the filter below drops them.
                    return default;
                }) //promote to T
                .Where(value => value != null);  // don't return empty events
        });

        // Publish with an initial value gives a connectable sequence that hands that value to each
        // subscriber. Merged with result, subscribers see the captured value first and then the
        // filtered changes.
        if (initPublish)
            return result.Publish(propertyValue ?? default).Merge(result);
        else
            return result;
    }

    /// <summary>
    /// Null and DBNull give default, and values already of type T are returned as they are. Arrays
    /// get element conversion; everything else falls through to a direct cast that throws on a type
    /// mismatch.
    /// </summary>
    private static T SafeCast<T>(object value)
    {
        if (value == null || value == DBNull.Value)
            return default;

        if (value is T cast)
            return cast;

        var targetType = typeof(T);

        // Array normalization
        if (targetType.IsArray && value is Array sourceArray)
        {
            var elementType = targetType.GetElementType();
            var sourceElementType = sourceArray.GetType().GetElementType();

            // Empty array support
            if (sourceArray.Length == 0 && elementType != null)
                return (T)(object)Array.CreateInstance(elementType, 0);

            // object[] → int[]
            if (sourceElementType == typeof(object) && elementType == typeof(int))
            {
                // For example, object[]{1L, "2"} gives int[]{1, 2}. Convert.ToInt32 throws
                // FormatException or OverflowException on elements it cannot convert.
                return (T)(object)sourceArray
                    .Cast<object>()
                    .Select(x => x is long l ? (int)l : Convert.ToInt32(x))
                    .ToArray();
            }

            // long[] → int[]
            if (sourceElementType == typeof(long) && elementType == typeof(int))
            {
                return (T)(object)sourceArray
                    .Cast<long>()
                    .Select(x => (int)x)
                    .ToArray();
            }

            // Other element pairings use the same element-by-element conversion as
            // TryGetOption<T>.
            if (TryConvertToTargetType(value, out T converted))
                return converted;
        }

        // fallback
        return (T)value;
    }

    /// <summary>
    /// Returns a shallow copy: later option changes do not alter it, but mutable values such as
    /// arrays are shared.
    /// </summary>
    public IDictionary<string, object> ToDictionary()
    {
        var newDict = new Dictionary<string, object>();
        MergeDictionary(this.dictionary, newDict);
        return newDict;
    }

    /// <summary>
    /// Each entry goes through the indexer, so every changed key raises its own notifications. Keys
    /// absent from dict are kept.
    /// </summary>
    public void MergeFromDictionary(IDictionary<string, object> dict)
    {
        foreach (var kv in dict)
            this[kv.Key] = kv.Value;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    public event PropertyChangingEventHandler PropertyChanging;

    protected void OnPropertyChanging(string name)
    {
        var propertyChanging = PropertyChanging;
        if (propertyChanging != null)
        {
            // Invoke blocks until the handler has run on the synchronizing thread.
            if (syncronzeInvoke != null && syncronzeInvoke.InvokeRequired)
            {
                syncronzeInvoke.Invoke(propertyChanging, new object[] { this, new PropertyChangingEventArgs(name) });
            }
            else
            {
                propertyChanging(this, new PropertyChangingEventArgs(name));
            }
        }
    }

    protected void OnPropertyChanged(string name)
    {
        var propertyChanged = PropertyChanged;
        if (propertyChanged != null)
        {
            if (syncronzeInvoke != null && syncronzeInvoke.InvokeRequired)
            {
                syncronzeInvoke.Invoke(propertyChanged, new object[] { this, new PropertyChangedEventArgs(name) });
            }
            else
            {
                propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// A dynamic read of an unknown member throws KeyNotFoundException from the indexer instead of
    /// returning false.
    /// </summary>
    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
        result = this[binder.Name];

        return true;
    }

    /// <summary>
    /// Any member name is accepted and becomes a new option key.
    /// </summary>
    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
        this[binder.Name] = value;

        return true;
    }

    public string GetComponentName()
    {
        return TypeDescriptor.GetComponentName(this, true);
    }

    EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents()
    {
        return TypeDescriptor.GetEvents(this, true);
    }

    public EventDescriptor GetDefaultEvent()
    {
        return TypeDescriptor.GetDefaultEvent(this, true);
    }

    public string GetClassName()
    {
        return TypeDescriptor.GetClassName(this, true);
    }

    public EventDescriptorCollection GetEvents(Attribute[] attributes)
    {
        return TypeDescriptor.GetEvents(this, attributes, true);
    }

    public TypeConverter GetConverter()
    {
        return TypeDescriptor.GetConverter(this, true);
    }

    public object GetPropertyOwner(PropertyDescriptor pd)
    {
        // Property descriptors receive the backing dictionary as their component rather than this
        // object.
        return this.dictionary;
    }

    public AttributeCollection GetAttributes()
    {
        return TypeDescriptor.GetAttributes(this, true);
    }

    public object GetEditor(Type editorBaseType)
    {
        return TypeDescriptor.GetEditor(this, editorBaseType, true);
    }

    public PropertyDescriptor GetDefaultProperty()
    {
        return null;
    }

    PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties()
    {
        return GetProperties(new Attribute[0]);
    }

    /// <summary>
    /// Builds one descriptor per current key, typed by the value's runtime type, or by object when
    /// the value is null; the attributes argument is not consulted. For example, {"Count": 5}
    /// yields a descriptor of type int.
    /// </summary>
    public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
        var properties = new List<PropertyDescriptor>();
        foreach (var kvp in dictionary)
        {
            properties.Add(new DynamicOptionsPropertyDescriptor(kvp.Key, kvp.Value?.GetType() ?? typeof(Object)));
        }
        return new PropertyDescriptorCollection(properties.ToArray());
    }
}
