namespace Obbenix.Fa.Client.Framework.Framework.StateManagement;

/// <summary>
/// Defines state repository.
/// </summary>
public interface IStateRepository
{
    /// <summary>
    /// Saves the value in a given key.
    /// </summary>
    void Save(string key, Dictionary<string, object> values);

    /// <summary>
    /// Loads the values by given key.
    /// </summary>
    Dictionary<string, object> Load(string key);
}
