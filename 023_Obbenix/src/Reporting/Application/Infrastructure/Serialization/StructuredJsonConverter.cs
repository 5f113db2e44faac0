/*
 * Serializes T with System.Text.Json, mapping each public property to a dotted path from
 * StructuredJsonPathAttribute or to its camel-cased name. Read flattens the incoming object into
 * one case-insensitive dictionary keyed by full dotted paths. It then looks up each writable
 * property's path there and adapts the value with ConvertValue. Write collects readable non-null
 * property values under their paths, and WriteStructuredJson and WriteNestedObject rebuild the
 * nesting by grouping keys on their first segment. Only scalar JSON values are handled; an array
 * in the input makes ReadValue throw.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Obbenix.Fa.BuildingBlocks.Presets;

namespace Obbenix.Reporting.Application.Infrastructure.Serialization;

/// <summary>
/// Custom JSON converter that maps object properties to/from structured JSON using StructuredJsonPathAttribute.
/// This allows flat C# properties to be serialized to nested JSON structures and vice versa.
/// </summary>
/// <typeparam name="T">The type to convert</typeparam>
public class StructuredJsonConverter<T> : JsonConverter<T> where T : new()
{
    public override T? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException("Expected start of object");
        }

        // Parsing consumes tokens through the root's EndObject, leaving the reader on that token
        // as a converter's Read must.
        var jsonData = ParseStructuredJson(ref reader);
        // The new() constraint lets every property missing or null in the JSON keep the value the
        // parameterless constructor gave it.
        var instance = new T();
        var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

        foreach (var prop in properties)
        {
            if (!prop.CanWrite) continue;

            var path = prop.GetCustomAttribute<StructuredJsonPathAttribute>()?.Path ?? ToCamelCase(prop.Name);
            // Lookup is by exact full path: {"a":{"b":1}} is stored only as "a.b", so a property
            // mapped to "a" finds nothing.
            var value = GetValueFromPath(jsonData, path);

            // JSON null is stored as null and skipped here, so the property is not reset.
            if (value != null)
            {
                var convertedValue = ConvertValue(value, prop.PropertyType);
                prop.SetValue(instance, convertedValue);
            }
        }

        return instance;
    }

    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
    {
        var jsonData = new Dictionary<string, object?>();
        var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

        foreach (var prop in properties)
        {
            if (!prop.CanRead) continue;

            var path = prop.GetCustomAttribute<StructuredJsonPathAttribute>()?.Path ?? ToCamelCase(prop.Name);
            var propValue = prop.GetValue(value);

            // Null properties are omitted rather than written as JSON null.
            if (propValue != null)
            {
                SetValueAtPath(jsonData, path, propValue);
            }
        }

        WriteStructuredJson(writer, jsonData);
    }

    private static Dictionary<string, object?> ParseStructuredJson(ref Utf8JsonReader reader)
    {
        var data = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

        // One shared path list is pushed and popped per property, so each recursion level sees its
        // full dotted prefix.
        ParseObject(ref reader, data, new List<string>());
        return data;
    }

    private static void ParseObject(ref Utf8JsonReader reader, Dictionary<string, object?> target, List<string> currentPath)
    {
        while (reader.Read())
        {
            // In a nested call this break returns to the parent after consuming the child's
            // EndObject; at the top level it stops on the root's EndObject.
            if (reader.TokenType == JsonTokenType.EndObject)
                break;

            if (reader.TokenType == JsonTokenType.PropertyName)
            {
                var propertyName = reader.GetString()!;
                reader.Read();

                currentPath.Add(propertyName);
                var fullPath = string.Join(".", currentPath);

                if (reader.TokenType == JsonTokenType.StartObject)
                {
                    // Nested objects write straight into the same flat target, so an empty nested
                    // object adds no key.
                    ParseObject(ref reader, target, currentPath);
                }
                else
                {
                    // A repeated name at the same level overwrites, and the later value wins.
                    target[fullPath] = ReadValue(ref reader);
                }

                currentPath.RemoveAt(currentPath.Count - 1);
            }
        }
    }

    private static object? ReadValue(ref Utf8JsonReader reader)
    {
        // Numbers try int, then long, then double. StartArray and every other unlisted token throw
        // JsonException.
        return reader.TokenType switch
        {
            JsonTokenType.String => reader.GetString(),
            JsonTokenType.Number => reader.TryGetInt32(out int i) ? (object)i :
                                    reader.TryGetInt64(out long l) ? (object)l :
                                    reader.GetDouble(),
            JsonTokenType.True => true,
            JsonTokenType.False => false,
            JsonTokenType.Null => null,
            _ => throw new JsonException($"Unsupported token type: {reader.TokenType}")
        };
    }

    private static object? GetValueFromPath(Dictionary<string, object?> data, string path)
    {
        return data.TryGetValue(path, out var value) ? value : null;
    }

    private static void SetValueAtPath(Dictionary<string, object?> data, string path, object? value)
    {
        data[path] = value;
    }

    private static void WriteStructuredJson(Utf8JsonWriter writer, Dictionary<string, object?> data)
    {
        writer.WriteStartObject();

        // Keys group on their first segment, and groups are written in sorted key order, not
        // declaration order. For example, "api.name" and "api.sku" become one "api" object.
        var groupedByRoot = data
            .GroupBy(kvp => kvp.Key.Contains('.') ? kvp.Key.Split('.')[0] : kvp.Key)
            .OrderBy(g => g.Key);

        foreach (var group in groupedByRoot)
        {
            var rootKey = group.Key;

            // If a root has both a plain key and dotted keys, such as "a" and "a.b", the nested
            // object is written and the plain value is not emitted. A group with no dotted key
            // holds exactly one entry, because dictionary keys are unique.
            if (group.Any(kvp => kvp.Key.Contains('.')))
            {
                writer.WritePropertyName(rootKey);
                WriteNestedObject(writer, group);
            }
            else
            {
                var kvp = group.First();
                WritePropertyValue(writer, rootKey, kvp.Value);
            }
        }

        writer.WriteEndObject();
    }

    private static void WriteNestedObject(Utf8JsonWriter writer, IGrouping<string, KeyValuePair<string, object?>> group)
    {
        writer.WriteStartObject();

        // The first segment is stripped, so "a.sku.tier" becomes "sku.tier"; the remainder is then
        // regrouped and recursion goes one level per segment.
        var subGroups = new Dictionary<string, object?>();
        foreach (var kvp in group)
        {
            var parts = kvp.Key.Split('.');
            // A plain key sharing this root has no remainder and is skipped.
            if (parts.Length > 1)
            {
                var subKey = string.Join(".", parts.Skip(1));
                subGroups[subKey] = kvp.Value;
            }
        }

        var regroupedSubGroups = subGroups.GroupBy(kvp => kvp.Key.Contains('.') ? kvp.Key.Split('.')[0] : kvp.Key)
            .OrderBy(g => g.Key);

        foreach (var subGroup in regroupedSubGroups)
        {
            var subKey = subGroup.Key;

            if (subGroup.Any(kvp => kvp.Key.Contains('.')))
            {
                writer.WritePropertyName(subKey);
                WriteNestedObject(writer, subGroup);
            }
            else
            {
                var kvp = subGroup.First();
                WritePropertyValue(writer, subKey, kvp.Value);
            }
        }

        writer.WriteEndObject();
    }

    private static void WritePropertyValue(Utf8JsonWriter writer, string propertyName, object? value)
    {
        writer.WritePropertyName(propertyName);

        switch (value)
        {
            case string s:
                writer.WriteStringValue(s);
                break;
            case int i:
                writer.WriteNumberValue(i);
                break;
            case long l:
                writer.WriteNumberValue(l);
                break;
            case double d:
                writer.WriteNumberValue(d);
                break;
            case float f:
                writer.WriteNumberValue(f);
                break;
            case decimal dec:
                writer.WriteNumberValue(dec);
                break;
            case bool b:
                writer.WriteBooleanValue(b);
                break;
            // DateTime and Guid use the writer's own string formats. Unlisted types fall to
            // ToString(), so enums write their name and DateOnly its current-culture short form.
            case DateTime dt:
                writer.WriteStringValue(dt);
                break;
            case Guid g:
                writer.WriteStringValue(g);
                break;
            case null:
                writer.WriteNullValue();
                break;
            default:
                writer.WriteStringValue(value.ToString());
                break;
        }
    }

    private static object? ConvertValue(object? value, Type targetType)
    {
        // Read never passes null here; a null would yield the type's default for value types and
        // null otherwise.
        if (value == null)
        {
            return targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
        }

        // Compatible values pass through, including a boxed int for an int? property, since
        // Nullable<int> is assignable from int.
        if (targetType.IsAssignableFrom(value.GetType()))
        {
            return value;
        }

        if (targetType == typeof(Guid) || targetType == typeof(Guid?))
        {
            if (value is string strValue && Guid.TryParse(strValue, out var guid))
                return guid;
        }

        if (targetType == typeof(DateTime) || targetType == typeof(DateTime?))
        {
            // DateTime.TryParse here uses the current culture.
            if (value is string strValue && DateTime.TryParse(strValue, out var dt))
                return dt;
        }

        var isNullable = false;
        // The type is unwrapped because Convert.ChangeType rejects Nullable<> targets. isNullable
        // then makes a failed conversion return null instead of a default.
        if (targetType.IsGenericType && targetType.GetGenericTypeDefinition() == typeof(Nullable<>))
        {
            targetType = Nullable.GetUnderlyingType(targetType)!;
            isNullable = true;
        }

        if (targetType.IsEnum)
        {
            // Enum names match ignoring case, and an int or long is taken as the underlying
            // number. Any other value falls through to ChangeType.
            if (value is string enumText && Enum.TryParse(targetType, enumText, true, out var enumValue))
                return enumValue;
            if (value is int or long)
                return Enum.ToObject(targetType, value);
        }

        // The current-culture parse here matches the current-culture ToString used when writing.
        if (targetType == typeof(DateOnly) && value is string dateText && DateOnly.TryParse(dateText, out var date))
            return date;

        try
        {
            // Numeric values widen or narrow here: an int 5 for a long gives 5L, and a double 2.5
            // for an int gives 2, because Convert rounds halves to even.
            return Convert.ChangeType(value, targetType);
        }
        catch
        {
            // Failures yield the default of a non-nullable value type and null otherwise; for
            // example, "xyz" for a Guid? property gives null.
            return targetType.IsValueType && !isNullable ? Activator.CreateInstance(targetType) : null;
        }
    }

    private static string ToCamelCase(string name)
    {
        // Only the first character is lowered, so "URLPath" becomes "uRLPath".
        if (string.IsNullOrEmpty(name) || char.IsLower(name[0]))
            return name;

        return char.ToLowerInvariant(name[0]) + name.Substring(1);
    }
}
