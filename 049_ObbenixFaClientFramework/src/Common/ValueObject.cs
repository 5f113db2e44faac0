/*
 * Gives derived types value equality. Two instances are equal when their runtime types match and
 * each public instance property and each instance field not marked IgnoreMember holds equal
 * values. The member lists are found by reflection on first use and cached per instance.
 * GetHashCode folds the same members' hashes, so equal objects hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Obbenix.Fa.Client.Framework.Common;

public abstract class ValueObject
{
    private List<PropertyInfo>? _properties;
    private List<FieldInfo>?    _fields;

    public static bool operator ==(ValueObject obj1, ValueObject obj2)
    {
        // The static object.Equals is used here so that the null test does not call this operator
        // again.
        if (Equals(obj1, null))
        {
            if (Equals(obj2, null))
            {
                return true;
            }

            return false;
        }

        return obj1.Equals(obj2);
    }

    public static bool operator !=(ValueObject obj1, ValueObject obj2) => !(obj1 == obj2);

    public bool Equals(ValueObject obj) => Equals((object)obj);

    public override bool Equals(object? obj)
    {
        // Because runtime types must match, instances of different subclasses are never equal,
        // even when their values match.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }

        return GetProperties().All(p => PropertiesAreEqual(obj, p))
            && GetFields().All(f => FieldsAreEqual(obj, f));
    }

    private bool PropertiesAreEqual(object obj, PropertyInfo p) {

        object? value1 = p.GetValue(this, null);
        object? value2 = p.GetValue(obj, null);

        return Equals(value1, value2);
    }

    private bool FieldsAreEqual(object obj, FieldInfo f)
    {
        return Equals(f.GetValue(this), f.GetValue(obj));
    }

    private IEnumerable<PropertyInfo> GetProperties() => _properties ??= GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                                                                                  .Where(p => p.GetCustomAttribute(typeof(IgnoreMemberAttribute)) == null)
                                                                                  .ToList();

    /// <summary>
    /// Private fields of base classes are not returned, so ValueObject's own cache fields stay out.
    /// The backing fields of auto-properties are included, so such values are compared both as a
    /// property and as a field.
    /// </summary>
    private IEnumerable<FieldInfo> GetFields() => _fields ??=
                                                      GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                                                               .Where(p => p.GetCustomAttribute(typeof(IgnoreMemberAttribute)) == null)
                                                               .ToList();

    public override int GetHashCode()
    {
        int result = 17;

        foreach (PropertyInfo property in GetProperties())
        {
            object? value = property.GetValue(this, null);

            result = HashValue(result, value);
        }

        foreach (FieldInfo field in GetFields())
        {
            object? value = field.GetValue(this);

            result = HashValue(result, value);
        }

        return result;
    }

    private int HashValue(int seed, object? value)
    {
        int currentHash = value?.GetHashCode() ?? 0;

        // Each member multiplies the running hash by 23 and adds its own, with null counting as 0.
        // Members hashing 5 and 7 give (17*23+5)*23+7 = 9115. Overflow wraps in the default
        // unchecked context.
        return (seed * 23) + currentHash;
    }
}
