using System;
using System.Collections.Generic;
using System.Reflection;

namespace Obbenix.Fa.Client.Framework.Framework.StateManagement;

public class StateManager : IStateManager
{
    private readonly IStateRepository _repository;

    public StateManager(IStateRepository repository)
    {
        _repository = repository;
    }

    // Save specific properties of any object into repository under a key
    public void SaveProperties<T>(string key, T obj, IEnumerable<PropertyInfo> properties)
    {
        var values = new Dictionary<string, object>();
        foreach (PropertyInfo prop in properties)
        {
            if (!prop.CanRead) continue;

            if (!TypeGuards.IsSimpleType(prop.PropertyType))
                throw new InvalidOperationException($"Cannot store complex property: {prop.Name} of type {prop.PropertyType}");

            var value = prop.GetValue(obj);
            values[prop.Name] = value!;
        }

        _repository.Save(key, values);
    }

    // Load specific properties into any object from repository
    public void LoadProperties<T>(string key, T obj, IEnumerable<PropertyInfo> properties)
    {
        var values = _repository.Load(key);
        if (values == null) return;

        foreach (var prop in properties)
        {
            if (!prop.CanWrite) continue;

            // Properties missing from the stored values keep their current value on the object.
            if (!values.TryGetValue(prop.Name, out var value))
                continue;

            // A stored null is assigned as is, while a value targets the
            // underlying type of a nullable property, since Convert.ChangeType cannot produce
            // Nullable<T>; for an int? property a stored 5 converts to int.
            var targetType = value == null
                ? prop.PropertyType
                : Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
            var converted = value == null ? null : Convert.ChangeType(value, targetType);
            prop.SetValue(obj, converted, null);
        }
    }
}
