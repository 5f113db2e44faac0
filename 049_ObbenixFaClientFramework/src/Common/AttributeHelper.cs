/*
 * Reads the first attribute of the given type declared directly on an enum member, or null when
 * that member has none.
 */
using System;
using System.Linq;

namespace Obbenix.Fa.Client.Framework.Common;

public static class AttributeHelper
{
    public static TAttribute? GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
    {
        object[] d = value.GetType().GetMember(value.ToString()).First().GetCustomAttributes(typeof(TAttribute), false);
        if (d.Length == 0)
        {
            return null;
        }

        return (TAttribute)d[0];
    }
}
