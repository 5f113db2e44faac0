/*
 * Stores preset settings as a map with case-insensitive string keys, and its merges report whether
 * anything changed. Incoming values pass through JsonObjectConverter.NormalizeValue before they
 * are compared and stored. Each merge writes into a fresh copy of the current dictionary. ToString
 * serializes the map as compact JSON, and Create(string) builds a bag from such JSON.
 */
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Rules;

namespace Obbenix.Reporting.Application.Domain.Presets;

public class PresetsBag
{
    /// <summary>
    /// One shared set of options, with indentation off so the JSON stays on one line.
    /// </summary>
    private static readonly JsonSerializerOptions _serializationOptions = new()
    {
        WriteIndented = false
    };

    public IDictionary<string, object> Values { get; private set; }

    private PresetsBag()
    {
        // Keys ignore case, so "From" and "from" are the same entry.
        Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    public PresetsBag(IDictionary<string, object> values)
        : this()
    {
        // Construction goes through Merge, so values are normalized from the start.
        Merge(values);
    }

    public void ReplaceBy(PresetsBag other)
    {
        // Drops every current key first, unlike Merge, which keeps keys that are missing from the
        // other bag.
        Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        Merge(other.Values);
    }

    public bool Merge(PresetsBag other)
    {
        return Merge(other.Values);
    }

    public override string ToString()
    {
        return JsonSerializer.Serialize(Values, _serializationOptions);
    }

    private bool Merge(IDictionary<string, object> other)
    {
        // The copy is made before writing, so a dictionary taken from Values earlier does not see
        // this merge.
        Values = new Dictionary<string, object>(Values, StringComparer.OrdinalIgnoreCase);
        var hasChanges = false;

        foreach (var kvp in other)
        {
            var normalizedValue = JsonObjectConverter.NormalizeValue(kvp.Value);

            // A key counts as changed when it is absent or AreEqual fails, and keys only in the
            // current bag are kept. Merging {a, b} with {A, c} updates a only if its normalized
            // value differs, adds c and keeps b.
            if (!Values.TryGetValue(kvp.Key, out var currentValue) ||
                !AreEqual(currentValue, normalizedValue))
            {
                Values[kvp.Key] = normalizedValue;
                hasChanges = true;
            }
        }

        return hasChanges;
    }

    /// <summary>
    /// Goes through Create, so the copy gets its own dictionary.
    /// </summary>
    internal PresetsBag Clone()
    {
        return Create(Values);
    }

    private bool AreEqual(object? a, object? b)
    {
        // Reference equality, which also covers two nulls.
        if (a == b) return true;

        // Two strings count as equal here if both are null or empty; any other pair of strings
        // is compared with Equals.
        if (a is string sa && b is string sb)
            return (string.IsNullOrEmpty(sa) && string.IsNullOrEmpty(sb)) || string.Equals(sa, sb);

        // Other types use object.Equals, so boxed values of different numeric types, such as int 1
        // and long 1, count as different.
        return Equals(a, b);
    }

    public static PresetsBag CreateEmpty()
    {
        return new PresetsBag();
    }

    public static PresetsBag Create(IDictionary<string, object> presets)
    {
        return new PresetsBag(presets);
    }

    public static PresetsBag Create(string presets)
    {
        // The JSON must deserialize to an object; an array or scalar makes the deserializer throw.
        return new PresetsBag(
            JsonObjectConverter
                .DeserializeObject(presets)
                .ToDictionary(
                    x => x.Key,
                    x => x.Value,
                    StringComparer.OrdinalIgnoreCase));
    }
}
