/*
 * Base for value objects compared by content: Equals requires the same runtime type and then
 * compares every public instance property and every instance field, public or not, except those
 * marked with IgnoreMemberAttribute. GetHashCode folds the values of the same members in the same
 * order. The member lists are found by reflection once per instance and cached. CheckRule throws a
 * BusinessRuleValidationException when the given rule is broken.
 */
using System.Reflection;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Fa.BuildingBlocks.Application;

public abstract class ValueObject
{
    private List<PropertyInfo>? _properties;
    private List<FieldInfo>? _fields;

    public static bool operator ==(ValueObject? obj1, ValueObject? obj2)
    {
        // object.Equals is used here instead of == so this operator does not call itself.
        if (object.Equals(obj1, null))
        {
            if (object.Equals(obj2, null))
                return true;
            else
                return false;
        }
        return obj1.Equals(obj2);
    }

    public static bool operator !=(ValueObject? obj1, ValueObject? obj2)
    {
        return !(obj1 == obj2);
    }

    public bool Equals(ValueObject? obj)
    {
        return this.Equals((object?)obj);
    }

    public override bool Equals(object? obj)
    {
        // Comparing GetType means a derived type is never equal to its base type, even when all
        // shared members match.
        if (obj == null || this.GetType() != obj.GetType())
            return false;

        return GetProperties().All(p => this.PropertiesAreEqual(obj, p))
            && GetFields().All(f => this.FieldsAreEqual(obj, f));
    }

    private bool PropertiesAreEqual(object obj, PropertyInfo p)
    {
        return object.Equals(p.GetValue(this, null), p.GetValue(obj, null));
    }

    private bool FieldsAreEqual(object obj, FieldInfo f)
    {
        return object.Equals(f.GetValue(this), f.GetValue(obj));
    }

    private IEnumerable<PropertyInfo> GetProperties()
    {
        // The cache is per instance, so each new object repeats the reflection the first time it
        // is compared or hashed.
        if (_properties == null)
        {
            _properties = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.GetCustomAttribute(typeof(IgnoreMemberAttribute)) == null)
                .ToList();
        }

        return _properties;
    }

    private IEnumerable<FieldInfo> GetFields()
    {
        if (_fields == null)
        {
            _fields = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.GetCustomAttribute(typeof(IgnoreMemberAttribute)) == null)
                .ToList();
        }

        return _fields;
    }

    public override int GetHashCode()
    {
        int hash = 17;

        foreach (var prop in GetProperties())
        {
            var value = prop.GetValue(this, null);
            hash = this.HashValue(hash, value);
        }

        foreach (var field in GetFields())
        {
            var value = field.GetValue(this);
            hash = this.HashValue(hash, value);
        }

        return hash;
    }

    private int HashValue(int seed, object? value)
    {
        var currentHash = value != null
            ? value.GetHashCode()
            : 0;

        // Example: a single member hashing to 5 gives 17 * 23 + 5 = 396, a null member adds 0, and
        // overflow wraps in the default unchecked context.
        return seed * 23 + currentHash;
    }

    /// <summary>
    /// ビジネスルールのチェック
    /// </summary>
    /// <param name="rule"></param>
    protected static void CheckRule(Domain.IBusinessRule rule)
    {
        if (rule.IsBroken())
        {
            throw new BusinessRuleValidationException(rule);
        }
    }
}
