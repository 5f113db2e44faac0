/*
 * Two-way lookup between the simple names of notification types in the given assemblies and the
 * types themselves. Unknown keys give null.
 */
using System.Reflection;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

public class DomainNotificationsMapper : IDomainNotificationsMapper
{
    private readonly BiDictionary<string, Type> _types = new BiDictionary<string, Type>();

    public DomainNotificationsMapper(params Assembly[] assemblies)
    {
        // An empty assembly list is rejected.
        if (assemblies.Length == 0)
        {
            throw new ArgumentException("At least one assembly must be given");
        }

        foreach (var type in assemblies.SelectMany(s => s.GetTypes())
                     .Where(p => typeof(IDomainEventNotification).IsAssignableFrom(p)))
        {
            // Type.Name has no namespace, so types with the same name in different namespaces
            // share one key.
            this._types.Add(type.Name, type);
        }
    }

    public string? GetName(Type type)
    {
        if (this._types.TryGetBySecond(type, out var name))
        {
            return name;
        }

        return null;
    }

    public Type? GetType(string name)
    {
        if (this._types.TryGetByFirst(name, out var type))
        {
            return type;
        }

        return null;
    }
}
