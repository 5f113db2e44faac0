/*
 * Stores a telemetry batch as a single row whose events are held as one pre-serialized JSON
 * string, alongside their count.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

[ApiUsageData("TelemetryData")]
internal class TelemetryData : orrbdz<TelemetryData>
{
    [JsonProperty(PropertyName = "MachineId")]
    public string MachineId { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "BatchTimestamp")]
    public DateTime BatchTimestamp { get; set; }

    [JsonProperty(PropertyName = "EventsJson")]
    public string EventsJson { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "EventCount")]
    public int EventCount { get; set; }

    public TelemetryData()
    {
    }

    public TelemetryData(string machineId, DateTime batchTimestamp, string eventsJson, int eventCount,
        string productVersion)
    {
        // The partition key comes from the batch timestamp rather than the current time, so it
        // reflects when the batch was stamped, not when this row was built.
        PartitionKey = batchTimestamp.ToString(orrbkm.jcomod(327));
        MachineId = machineId;
        BatchTimestamp = batchTimestamp;
        EventsJson = eventsJson;
        EventCount = eventCount;
        jaxfwx = productVersion;
    }
}
