namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

/// <summary>
/// Configuration for the field traffic recorder (a dump of client requests and
/// legacy-protocol traffic).
/// </summary>
public sealed class TrafficRecordingOptions
{
    /// <summary>
    /// Configuration section name under which these options are bound.
    /// </summary>
    public const string SectionName = "TrafficRecording";

    /// <summary>
    /// Master switch. Recording only ever happens in a development environment, and only
    /// while this is set; the setting can be changed in flight and takes effect without a
    /// restart (close the file by turning it off, a new file is opened on the next record).
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    /// Directory the timestamped session files (<c>traffic-yyyyMMdd-HHmmss.jsonl</c>) are
    /// written to. Created on demand.
    /// </summary>
    public string? OutputDirectory { get; set; }
}
