/*
 * Reads a value from the first TAttribute on a type, inherited ones included, and returns default
 * when the type has none.
 */
using System;
using System.Linq;

namespace IxtaVik.Shared.Helpers;

public static class AttributeExtensions
{
    public static TValue? GetAttributeValue<TAttribute, TValue>(this Type type, Func<TAttribute, TValue> valueSelector) where TAttribute : Attribute
    {
        var att = type.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault() as TAttribute;
        if (att != null)
        {
            return valueSelector(att);
        }
        return default;
    }
}
