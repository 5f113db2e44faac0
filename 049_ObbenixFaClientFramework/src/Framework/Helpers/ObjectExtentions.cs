using System.Reflection;

namespace Obbenix.Fa.Client.Framework.Framework.Helpers;
public static class ObjectExtentions
{
    /// <summary>
    /// Liest den Wert einer Eigenschaft aus.
    /// </summary>
    public static TValue GetObjectProperty<TValue>(this object obj, string propertyName, TValue defaultValue)
    {
        // Only public properties are found, and the name is case-sensitive.
        PropertyInfo? prop = obj.GetType().GetProperty(propertyName);

        if (prop == null)
        {
            return defaultValue;
        }

        // A property whose type cannot be cast to TValue throws InvalidCastException here; it does
        // not fall back to defaultValue.
        var tv = (TValue?)prop.GetValue(obj);
        // A property that holds null yields defaultValue, just like a property that is missing.
        if (tv == null) return defaultValue;
        return tv;
    }

    /// <summary>
    /// Setzt einen Wert in ein Objekt
    /// </summary>
    public static bool SetObjectProperty<TValue>(this object viewModel, string propertyName, TValue value)
    {
        PropertyInfo? prop = viewModel.GetType().GetProperty(propertyName);

        // A missing or read-only property is reported as false, not as an exception.
        if (prop == null || !prop.CanWrite)
        {
            return false;
        }

        // A value whose type does not fit the property throws ArgumentException.
        prop.SetValue(viewModel, value);
        return true;
    }

    /// <summary>
    /// Liest einen Wert aus einem Objekt anhand seines Property aus.
    /// </summary>
    public static T? GetValue<T>(this object obj, PropertyInfo prop, T? defValue)
    {
        var value = prop.GetValue(obj);
        if (value == null) return defValue;
        return (T?)value;
    }

    /// <summary>
    /// Prüft, ob ein Property eines Objekts einen bestimmten Wert hat.
    /// </summary>
    public static bool EqualsValue<T>(this object obj, PropertyInfo prop, T value)
    {
        // default(T) is passed as defValue, so a null property value
        // compares as default(T).
        var current = GetValue(obj, prop, default(T));
        return Equals(current, value);
    }
}
