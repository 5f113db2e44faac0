/*
 * Base for enumeration-style value objects whose instances are the public static properties of the
 * concrete type T. GetAll finds them by reflection, and the lookups search that set by Id or Name.
 * FromId and FromName pass the result to EnumerationKeyIsInvalidRule and call its Check.
 */
namespace Obbenix.Fa.Cockpits.Domain.Common;

using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public abstract class Enumeration<T> : ValueObject where T : Enumeration<T>
{
    public string Name { get; }

    public int Id { get; }

    public override string ToString() => Name;

    protected Enumeration(int id, string name)
    {
        Id = id;
        Name = name;
    }

    /// <summary>
    /// Only public static properties declared on T itself are read, so fields and inherited
    /// properties are left out. Each call reflects again.
    /// </summary>
    public static IEnumerable<T> GetAll() => typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                                                       .Select(f => f.GetValue(null))
                                                       .Cast<T>();

    public static T FromId(int id)
    {
        var value = TryFromId(id);

        new EnumerationKeyIsInvalidRule<T>(id, value).Check();

        return value;
    }

    /// <summary>
    /// SingleOrDefault returns null when nothing matches and throws when two instances share the
    /// Id.
    /// </summary>
    public static T? TryFromId(int id) => Enumeration<T>.GetAll().SingleOrDefault(e => e.Id == id);

    /// <summary>
    /// Names match by exact, case-sensitive string equality, so "All" does not find "all".
    /// </summary>
    public static T? TryFromName(string name) => Enumeration<T>.GetAll().SingleOrDefault(e => e.Name == name);

    public static T FromName(string name)
    {
        var value = TryFromName(name);

        new EnumerationKeyIsInvalidRule<T>(name, value).Check();

        return value!;
    }
}
