/*
 * Describes one telemetry event with a type, a product, free-form properties and a UTC timestamp
 * set at creation.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class TelemetryEvent
{
    [JsonProperty("event_type")]
    public string EventType { get; set; } = string.Empty;

    [JsonProperty("product")]
    public string Product { get; set; } = string.Empty;

    [JsonProperty("properties")]
    public Dictionary<string, object> Properties { get; set; } = new();

    [JsonProperty("timestamp")]
    public DateTime Timestamp { get; set; } = DateTime.UtcNow;

    [JsonIgnore]
    public int EstimatedSize
    {
        get
        {
            // Adds a fixed base to the scaled lengths of the two strings, counting a null as a
            // fixed length. Then each property adds its scaled key length plus a constant, and
            // property values are never measured.
            var size = orrbkn.jcomog(105) + (EventType?.Length ?? orrbkn.jcomog(1)) * orrbkn.jcomog(0) +
                              (Product?.Length ?? orrbkn.jcomog(1)) * orrbkn.jcomog(0);

            if (Properties != null)
                foreach (var prop in Properties)
                    size += (prop.Key?.Length ?? orrbkn.jcomog(1)) * orrbkn.jcomog(0) + orrbkn.jcomog(94);

            return size;
        }
    }
}
