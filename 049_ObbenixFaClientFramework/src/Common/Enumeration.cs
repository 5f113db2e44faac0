/*
 * Base for class-based enumerations whose items are public static properties of the subclass T.
 * GetAll finds those items by reflection, and they are looked up by Id or Name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Obbenix.Fa.Client.Framework.Common.Exceptions;

namespace Obbenix.Fa.Client.Framework.Common;

public abstract class Enumeration<T> : ValueObject
    where T : Enumeration<T>
{
    public          string Name { get; }
    public          int    Id   { get; }

    public override string ToString() => Name;

    protected Enumeration(int id, string name) => (Id, Name) = (id, name);

    /// <summary>
    /// Only properties declared on T itself are read, so items must be public static properties,
    /// not fields. Each is read with a null target.
    /// </summary>
    public static IEnumerable<T> GetAll() => typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                                                      .Select(f => f.GetValue(null)).Cast<T>();

    public static T FromId(int id)
    {
        T matchingItem = TryFromId(id);

        // Throws BusinessRuleValidationException when no item has this id.
        new EnumerationKeyIsInvalidRule<T>(id, matchingItem).Check();

        return matchingItem;
    }

    /// <summary>
    /// SingleOrDefault throws when two items share an id, and yields null when none has it.
    /// </summary>
    public static T? TryFromId(int id) => GetAll().SingleOrDefault(e => e.Id == id);

    public static T? TryFromName(string name) => GetAll().SingleOrDefault(e => e.Name == name);

    public static T FromName(string name)
    {
        T matchingItem = TryFromName(name);

        new EnumerationKeyIsInvalidRule<T>(name, matchingItem).Check();

        return matchingItem;
    }
}
