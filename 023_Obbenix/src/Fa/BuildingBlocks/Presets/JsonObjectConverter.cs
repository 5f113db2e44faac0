/*
 * Turns JSON object text into a case-insensitive dictionary of plain .NET values.
 * DeserializeObject lets System.Text.Json produce JsonElement values and hands each to
 * NormalizeValue. From there, ConvertJsonElement recurses through ConvertJsonObject and
 * ConvertJsonArray, and ConvertJsonString chooses between DateTime and string. Nested objects
 * become dictionaries. Arrays become typed arrays when every item shares one runtime type. Numbers
 * take the first of int, long or double that fits.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Obbenix.Fa.BuildingBlocks.Presets;

public static class JsonObjectConverter
{
    public static IDictionary<string, object> DeserializeObject(string json)
    {
        // Blank input and a bare "{}" skip parsing and yield an empty dictionary. A root that is
        // not an object makes Deserialize throw JsonException.
        if (string.IsNullOrWhiteSpace(json) || json.Trim() == "{}")
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        // Values typed as object come back as JsonElement, which NormalizeValue converts below;
        // the text "null" deserializes to a null dictionary.
        var result = JsonSerializer.Deserialize<Dictionary<string, object>>(json);

        if (result == null)
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        var normalized = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        // The intermediate dictionary is case-sensitive, so "Name" and "name" both arrive here,
        // and whichever is enumerated last wins in the case-insensitive result.
        foreach (var kvp in result)
        {
            normalized[kvp.Key] = NormalizeValue(kvp.Value);
        }

        return normalized;
    }

    /// <summary>
    /// Anything that is not a JsonElement, including null, is returned unchanged.
    /// </summary>
    public static object? NormalizeValue(object? value)
    {
        if (value is JsonElement jsonElement)
        {
            return ConvertJsonElement(jsonElement);
        }

        return value;
    }

    private static object? ConvertJsonElement(JsonElement jsonElement)
    {
        // Numbers try int, then long, then double: 5 gives int, 3000000000 gives long and 1.5
        // gives double. The raw text is kept only when all three fail.
        return jsonElement.ValueKind switch
        {
            JsonValueKind.String => ConvertJsonString(jsonElement),
            JsonValueKind.Number => jsonElement.TryGetInt32(out var intVal) ? intVal :
                jsonElement.TryGetInt64(out var longVal) ? longVal :
                jsonElement.TryGetDouble(out var dblVal) ? dblVal :
                jsonElement.GetRawText(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            JsonValueKind.Null => null,
            JsonValueKind.Array => ConvertJsonArray(jsonElement),
            JsonValueKind.Object => ConvertJsonObject(jsonElement),
            _ => jsonElement.GetRawText()
        };
    }

    private static object? ConvertJsonObject(JsonElement jsonElement)
    {
        var dictionary = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

        foreach (var property in jsonElement.EnumerateObject())
        {
            dictionary[property.Name] = ConvertJsonElement(property.Value);
        }

        // An empty nested object yields null rather than an empty dictionary.
        return dictionary.Count > 0 ? dictionary : null;
    }

    private static object? ConvertJsonArray(JsonElement jsonElement)
    {
        var list = jsonElement.EnumerateArray().Select(ConvertJsonElement).ToList();

        if (list.Count == 0)
        {
            return Array.Empty<object?>();
        }

        // An array becomes a typed array only when its first item is non-null, every item has
        // exactly that runtime type, and the type is one listed below. For example, [1,2] gives
        // int[], while [1,3000000000] mixes int and long and stays object[], as do arrays whose
        // first item is null or a dictionary.
        var firstType = list[0]?.GetType();
        if (firstType != null && list.All(item => item?.GetType() == firstType))
        {
            if (firstType == typeof(int))
            {
                return list.Cast<int>().ToArray();
            }

            if (firstType == typeof(long))
            {
                return list.Cast<long>().ToArray();
            }

            if (firstType == typeof(double))
            {
                return list.Cast<double>().ToArray();
            }

            if (firstType == typeof(string))
            {
                return list.Cast<string>().ToArray();
            }

            if (firstType == typeof(bool))
            {
                return list.Cast<bool>().ToArray();
            }

            if (firstType == typeof(DateTime))
            {
                return list.Cast<DateTime>().ToArray();
            }
        }

        return list.ToArray();
    }

    private static object? ConvertJsonString(JsonElement jsonElement)
    {
        var stringValue = jsonElement.GetString() ?? string.Empty;

        // TryGetDateTime accepts only ISO 8601 text. IsValidDateTimeString also requires at least
        // eight characters and one of 'T', '/', '-' or '.'; anything failing either check is
        // returned as the original string.
        if (jsonElement.TryGetDateTime(out var dateTimeValue))
        {
            if (IsValidDateTimeString(stringValue))
            {
                return dateTimeValue;
            }
        }

        return stringValue;
    }

    private static bool IsValidDateTimeString(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return false;

        return value.Length >= 8 && (value.Contains('T') || value.Contains('/') || value.Contains('-') || value.Contains('.'));
    }
}
