namespace Obbenix.Fa.BuildingBlocks.Presets;

/// <summary>
/// Defines the JSON path where this property should be serialized/deserialized in a structured JSON format.
/// Example: [StructuredJsonPath("apiManagement.name")] for nested structure like { "apiManagement": { "name": "..." } }
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class StructuredJsonPathAttribute : Attribute
{
    /// <summary>
    /// A dot-separated path. Each segment becomes one nesting level, and segments cannot contain
    /// dots themselves.
    /// </summary>
    public string Path { get; }

    public StructuredJsonPathAttribute(string path)
    {
        Path = path;
    }
}
