/*
 * Moves preset values between a flat dictionary keyed by camel-cased property names and a nested
 * layout. The nested paths come from StructuredJsonPathAttribute, or from the camel-cased name
 * when the attribute is absent. ToStructured builds a flat-key-to-path map and writes each value
 * through SetNestedValue. ToFlat builds the reverse map plus the set of first path segments, then
 * walks only those top-level properties with ExtractMappedValues. Both maps are rebuilt by
 * reflection on every call.
 */
using System.Reflection;
using System.Text.Json;

namespace Obbenix.Fa.BuildingBlocks.Presets;

/// <summary>
/// Converts between flat JSON format and structured (nested) JSON format.
/// Uses StructuredJsonPathAttribute on preset properties to determine which property names map to nested JSON paths.
/// </summary>
public static class PresetFormatConverter
{
    /// <summary>
    /// Converts flat JSON to structured JSON format by mapping flat keys to nested paths defined in preset properties.
    /// </summary>
    /// <param name="flatValues">Flat dictionary with simple key-value pairs (e.g., "apiManagementServiceName", "reporting")</param>
    /// <param name="presetType">Type of preset class whose properties may carry StructuredJsonPathAttribute</param>
    /// <returns>Structured dictionary with nested objects</returns>
    public static IDictionary<string, object?> ToStructured(IDictionary<string, object?> flatValues, Type presetType)
    {
        // Keys match case-insensitively, so "ApiManagementServiceName" finds the same path as its
        // camel-cased form.
        var propertyToPathMap = BuildFlatKeyToPathMap(presetType);
        // The result uses the default case-sensitive comparer, so SetNestedValue reuses an
        // intermediate dictionary only when the segment casing matches exactly.
        var result = new Dictionary<string, object?>();

        // Entries are applied in order. A flat key equal to a path's first segment and a nested
        // write under that segment overwrite each other, and whichever comes later wins.
        foreach (var kvp in flatValues)
        {
            if (propertyToPathMap.TryGetValue(kvp.Key, out var path))
            {
                SetNestedValue(result, path, kvp.Value);
            }
            else
            {
                result[kvp.Key] = kvp.Value;
            }
        }

        return result;
    }

    /// <summary>
    /// Converts structured JSON to flat dictionary by extracting values from nested paths.
    /// </summary>
    /// <param name="structuredElement">Structured JSON element</param>
    /// <param name="presetType">Type of preset class whose properties may carry StructuredJsonPathAttribute</param>
    /// <returns>Flat dictionary with simple key-value pairs</returns>
    public static IDictionary<string, object?> ToFlat(JsonElement structuredElement, Type presetType)
    {
        // Every path contributes its first segment, so "apiManagement.name" marks "apiManagement"
        // for recursive extraction. Top-level properties outside this set are copied directly.
        var pathToFlatKeyMap = BuildPathToFlatKeyMap(presetType, out var mappedTopLevelKeys);
        var result = new Dictionary<string, object?>();

        // Arrays, scalars and Undefined give an empty dictionary.
        if (structuredElement.ValueKind != JsonValueKind.Object)
            return result;

        foreach (var prop in structuredElement.EnumerateObject())
        {
            if (mappedTopLevelKeys.Contains(prop.Name))
            {
                ExtractMappedValues(prop.Value, prop.Name, pathToFlatKeyMap, result);
            }
            else
            {
                result[prop.Name] = GetJsonValue(prop.Value);
            }
        }

        return result;
    }

    /// <summary>
    /// Converts a JSON element to a flat dictionary, handling both structured and flat formats.
    /// </summary>
    public static Dictionary<string, object?> ConvertToFlat(JsonElement presetValue, bool isStructured, Type presetType)
    {
        if (isStructured)
        {
            var flatDict = ToFlat(presetValue, presetType);
            // ToFlat always returns a Dictionary, so the cast succeeds and the copy is only a
            // fallback.
            return flatDict as Dictionary<string, object?> ?? new Dictionary<string, object?>(flatDict);
        }

        // Methods on a default, Undefined JsonElement such as GetRawText throw
        // InvalidOperationException, so that case maps to an empty dictionary first.
        if (presetValue.ValueKind == JsonValueKind.Undefined)
            return new Dictionary<string, object?>();

        // Non-null values come back as JsonElement, not converted. JSON "null" gives an empty
        // dictionary, and a non-object root throws JsonException.
        return JsonSerializer.Deserialize<Dictionary<string, object?>>(presetValue.GetRawText())
               ?? new Dictionary<string, object?>();
    }

    private static Dictionary<string, string> BuildFlatKeyToPathMap(Type presetType)
    {
        var properties = presetType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
        
        var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        
        foreach (var prop in properties)
        {
            var structuredPathAttr = prop.GetCustomAttribute<StructuredJsonPathAttribute>();
            
            // Properties without the attribute map to their own camel-cased name, so every public
            // instance property has an entry.
            var jsonPath = structuredPathAttr?.Path ?? ToCamelCase(prop.Name);
            
            var flatKey = ToCamelCase(prop.Name);
            // Names differing only by case collide under the case-insensitive comparer, and the
            // property reflected last wins.
            map[flatKey] = jsonPath;
        }
        
        return map;
    }

    private static Dictionary<string, string> BuildPathToFlatKeyMap(Type presetType, out HashSet<string> mappedTopLevelKeys)
    {
        var properties = presetType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

        var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        mappedTopLevelKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        foreach (var prop in properties)
        {
            var structuredPathAttr = prop.GetCustomAttribute<StructuredJsonPathAttribute>();
            var structuredPath = structuredPathAttr?.Path;

            var flatKey = ToCamelCase(prop.Name);
            var jsonPath = structuredPath ?? ToCamelCase(prop.Name);

            // Properties sharing a path overwrite each other here, and the one reflected last
            // supplies the flat key.
            map[jsonPath] = flatKey;

            var pathParts = jsonPath.Split('.');
            // A plain property's whole name is its first segment, so it is also routed through
            // ExtractMappedValues rather than copied.
            mappedTopLevelKeys.Add(pathParts[0]);
        }

        return map;
    }

    private static void SetNestedValue(Dictionary<string, object?> dict, string path, object? value)
    {
        // For example, "apiManagement.name" finds or creates dict["apiManagement"] and stores the
        // value under "name"; a single-segment path skips the loop.
        var parts = path.Split('.');
        var current = dict;

        for (int i = 0; i < parts.Length - 1; i++)
        {
            var part = parts[i];
            // A missing segment, or one holding a non-dictionary value, gets a new dictionary, and
            // any value stored there is discarded.
            if (!current.TryGetValue(part, out var next) || next is not Dictionary<string, object?> nextDict)
            {
                nextDict = new Dictionary<string, object?>();
                current[part] = nextDict;
            }
            current = nextDict;
        }

        current[parts[^1]] = value;
    }

    private static void ExtractMappedValues(JsonElement element, string currentPath, Dictionary<string, string> pathToFlatKey, Dictionary<string, object?> result)
    {
        // Recursion descends through objects until the built path equals a mapped path. A mapped
        // path pointing at an object is taken whole, as a JsonElement.
        if (element.ValueKind == JsonValueKind.Object && !pathToFlatKey.ContainsKey(currentPath))
        {
            foreach (var prop in element.EnumerateObject())
            {
                ExtractMappedValues(prop.Value, $"{currentPath}.{prop.Name}", pathToFlatKey, result);
            }
        }
        else
        {
            if (pathToFlatKey.TryGetValue(currentPath, out var flatKey))
            {
                result[flatKey] = GetJsonValue(element);
            }
            else
            {
                // Unmapped leaves are stored under their last segment, so
                // {"apiManagement":{"sku":"x"}} adds "sku". Same-named leaves in different
                // branches overwrite each other.
                var lastPart = currentPath.Split('.').Last();
                result[lastPart] = GetJsonValue(element);
            }
        }
    }

    private static object? GetJsonValue(JsonElement element)
    {
        // Numbers prefer int, then long, then double. Objects and arrays stay JsonElement and are
        // valid only while their source JsonDocument is alive.
        return element.ValueKind switch
        {
            JsonValueKind.String => element.GetString(),
            JsonValueKind.Number => element.TryGetInt32(out var i) ? (object)i :
                                    element.TryGetInt64(out var l) ? (object)l :
                                    element.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            JsonValueKind.Null => null,
            _ => element
        };
    }

    private static string ToCamelCase(string str)
    {
        // Only the first character is lowered: "URLPath" becomes "uRLPath". Names starting
        // lowercase or with a non-letter come back unchanged.
        if (string.IsNullOrEmpty(str) || char.IsLower(str[0]))
            return str;

        return char.ToLowerInvariant(str[0]) + str.Substring(1);
    }
}
