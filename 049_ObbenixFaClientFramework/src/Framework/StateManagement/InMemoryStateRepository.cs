/*
 * Keeps saved property values in memory by key, making new top-level dictionaries on save and load
 * so that later changes to a caller's dictionary leave the stored entry alone.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Client.Framework.Framework.StateManagement;

public class InMemoryStateRepository : IStateRepository
{
    private readonly Dictionary<string, Dictionary<string, object>> _store = new();

    public void Save(string key, Dictionary<string, object> values)
    {
        _store[key] = new Dictionary<string, object>(values);
    }

    public Dictionary<string, object> Load(string key)
    {
        // An unknown key returns an empty dictionary, never null.
        if (!_store.TryGetValue(key, out var data)) return new Dictionary<string, object>();
        return new Dictionary<string, object>(data);
    }
}
