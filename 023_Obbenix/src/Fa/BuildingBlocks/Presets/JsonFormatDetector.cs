/*
 * Decides whether JSON uses the nested preset layout. It returns true only when the root is an
 * object holding at least one property whose value is itself an object. The string overload parses
 * first, so invalid text throws.
 */
using System.Text.Json;

namespace Obbenix.Fa.BuildingBlocks.Presets;

public static class JsonFormatDetector
{
    public static bool IsStructuredFormat(JsonElement element)
    {
        if (element.ValueKind != JsonValueKind.Object)
            return false;

        foreach (var property in element.EnumerateObject())
        {
            if (property.Value.ValueKind == JsonValueKind.Object)
                return true;
        }

        return false;
    }

    public static bool IsStructuredFormat(string json)
    {
        using var document = JsonDocument.Parse(json);
        return IsStructuredFormat(document.RootElement);
    }
}
