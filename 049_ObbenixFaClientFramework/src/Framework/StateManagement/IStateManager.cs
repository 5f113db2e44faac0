using System.Reflection;

namespace Obbenix.Fa.Client.Framework.Framework.StateManagement;

/// <summary>
/// Only the listed properties are saved or loaded, stored under the given key.
/// </summary>
public interface IStateManager
{
    /// <summary>
    /// Saves the properties.
    /// </summary>
    void SaveProperties<T>(string key, T obj, IEnumerable<PropertyInfo> properties);

    /// <summary>
    /// Loads the properties.
    /// </summary>
    void LoadProperties<T>(string key, T obj, IEnumerable<PropertyInfo> properties);
}
