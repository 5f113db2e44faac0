using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Presets;

namespace Obbenix.Reporting.Application.Features.Presets.Services.Mapping;

/// <summary>
/// The legacy server exchanges report options as one flat JSON object (key to value), the shape
/// that its report filter table is read from and written to.
/// </summary>
public static class PresetsMapper
{
    public static string MapToString(IDictionary<string, object> values) =>
        JsonSerializer.Serialize(values);

    public static IDictionary<string, object> MapFromString(string options) =>
        JsonObjectConverter.DeserializeObject(options);
}
