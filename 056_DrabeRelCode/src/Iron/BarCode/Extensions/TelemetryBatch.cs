/*
 * Groups events with a product version and machine id under snake_case JSON names; BatchTimestamp
 * defaults to the UTC creation time.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class TelemetryBatch
{
    [JsonProperty("events")] 
    public List<TelemetryEvent> Events { get; set; } = new List<TelemetryEvent>();

    [JsonProperty("product_version")] 
    public string ProductVersion { get; set; }

    [JsonProperty("machine_id")] 
    public string MachineId { get; set; }

    [JsonProperty("batch_timestamp")]
    public DateTime BatchTimestamp { get; set; } = DateTime.UtcNow;
}
