/*
 * Defines data classes that collect runtime and machine details and serialize them to JSON.
 * DevSeatData.Create fills one record from RuntimeInformation, Environment, the helpers on cntibm
 * and cnthrd, and the message and metadata passed in. Its ToString drops null members.
 * TelemetryData holds a batch as one events string with a count, keyed by the batch date.
 * AnalyticsEvent and AnalyticsEventBatch model single events and their container, and
 * EstimatedSize gives a rough per-event size without serializing anything.
 */
using System;

namespace Iron.BarCode.Extensions
{
    [EntityName("DevSeatData")]
    internal class DevSeatData : cnticq<DevSeatData>
    {
        #region Device & Environment Information

        /// <summary>
        /// Fields start as "" rather than null, so a property left unset still appears in the
        /// ToString output, where null members are dropped.
        /// </summary>
        private string dotnetVersion = "";
        [Newtonsoft.Json.JsonProperty(PropertyName = "DotnetVersion")]
        public string DotnetVersion { get => this.dotnetVersion; set => this.dotnetVersion = value; }

        private string osArchitecture = "";
        [Newtonsoft.Json.JsonProperty(PropertyName = "OsArchitecture")]
        public string OsArchitecture { get => this.osArchitecture; set => this.osArchitecture = value; }

        private int processorCount = 0;
        [Newtonsoft.Json.JsonProperty(PropertyName = "ProcessorCount")]
        public int ProcessorCount { get => this.processorCount; set => this.processorCount = value; }

        private string processorArchitecture = "";
        [Newtonsoft.Json.JsonProperty(PropertyName = "ProcessorArchitecture")]
        public string ProcessorArchitecture { get => this.processorArchitecture; set => this.processorArchitecture = value; }

        private string machineId = "";
        [Newtonsoft.Json.JsonProperty(PropertyName = "MachineId")]
        public string MachineId { get => this.machineId; set => this.machineId = value; }

        private string ipAddress = "";
        [Newtonsoft.Json.JsonProperty(PropertyName = "IpAddress")]
        public string IpAddress { get => this.ipAddress; set => this.ipAddress = value; }

        private string projectId = "";
        [Newtonsoft.Json.JsonProperty(PropertyName = "ProjectId")]
        public string ProjectId { get => this.projectId; set => this.projectId = value; }

        // Generic environment info
        private string osInformation = "";
        [Newtonsoft.Json.JsonProperty("OsInformation")]
        public string OsInformation { get => this.osInformation; set => this.osInformation = value; }

        private string location = "";
        [Newtonsoft.Json.JsonProperty("Location")]
        public string Location { get => this.location; set => this.location = value; }

        // Timezone information
        private string timeZone = "";
        [Newtonsoft.Json.JsonProperty("TimeZone")]
        public string TimeZone { get => this.timeZone; set => this.timeZone = value; }

        // Generic property bag
        private string customData = "";
        [Newtonsoft.Json.JsonProperty("CustomData")]
        public string CustomData { get => this.customData; set => this.customData = value; }

        #endregion

        /// <summary>
        /// Leaves every member at its initializer; Create is the path that fills them from the
        /// running process.
        /// </summary>
        public DevSeatData() { }

        /// <summary>
        /// Creates telemetry data with automatic device and environment information gathering
        /// </summary>
        /// <param name="message">The dev seat message</param>
        /// <param name="metadata">Assembly metadata</param>
        /// <returns>DevSeatData with comprehensive telemetry information</returns>
        public static DevSeatData Create(string message, cnthrf metadata) =>
            Create(message, metadata, null);

        /// <summary>
        /// Creates telemetry data with timezone information
        /// </summary>
        /// <param name="message">The dev seat message</param>
        /// <param name="metadata">Assembly metadata</param>
        /// <param name="timeZone">Timezone information to include</param>
        /// <returns>DevSeatData with comprehensive telemetry information including timezone</returns>
        public static DevSeatData Create(string message, cnthrf metadata, string timeZone)
        {
            // Every environment value is read at call time, not cached. The version string comes
            // from parsing metadata.vxmbmo.FullName through AssemblyName and falls back to "" when
            // the name carries no version. A null timeZone becomes "" and is stored in Location,
            // while the TimeZone property keeps its default.
            var devSeatData = new DevSeatData
            {
                DotnetVersion = System.Runtime.InteropServices.RuntimeInformation.FrameworkDescription ?? "",
                OsArchitecture = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString() ?? "",
                ProcessorCount = Environment.ProcessorCount,
                ProcessorArchitecture = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString() ?? "",
                MachineId = Iron.BarCode.Extensions.cntibm.hifnqb(),
                wtghqb = message,
                uybduv = metadata.vxmbmq,
                jgpohn = new System.Reflection.AssemblyName(metadata.vxmbmo.FullName).Version?.ToString() ?? "",
                OsInformation = GetOsInformation(),
                ProjectId = Iron.BarCode.Extensions.cntibm.hifnqd(),
                Location = timeZone ?? "", // Use provided timeZone or empty
                CustomData = Iron.BarCode.Extensions.cntibm.hifnqc()
            };

            // No field is validated here, so an empty string from any helper is passed through
            // unchanged.
            return devSeatData;
        }

        /// <summary>
        /// NullValueHandling.Ignore only affects members a caller has set to null; members still at
        /// their "" defaults are written out.
        /// </summary>
        public override string ToString() =>
            Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings
            {
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
            });


        /// <summary>
        /// Prefers the structured result of cnthrd.wvxkre and falls back to Environment.OSVersion
        /// only when that result is null. For example, with ykdnqr "A", ykdnqt "1" and ykdnqu "",
        /// this returns "A 1"; with ykdnqu "7" it returns "A 1 (Build 7)".
        /// </summary>
        private static string GetOsInformation()
        {
            var info = cnthrd.wvxkre();
            if (info == null)
                return Environment.OSVersion.ToString();

            return string.IsNullOrEmpty(info.ykdnqu)
                ? $"{info.ykdnqr} {info.ykdnqt}"
                : $"{info.ykdnqr} {info.ykdnqt} (Build {info.ykdnqu})";
        }
    }

    /// <summary>
    /// Captures the machine name and OS version once, in the constructor, so an instance reflects
    /// the moment it was created.
    /// </summary>
    [EntityName("MachineInformation")]
    internal class MachineInformation
    {
        private string machineName;
        [Newtonsoft.Json.JsonProperty("MachineName")]
        public string MachineName { get => machineName; set => machineName = value; }

        private string osVersion;
        [Newtonsoft.Json.JsonProperty("OSVersion")]
        public string OSVersion { get => osVersion; set => osVersion = value; }

        public MachineInformation()
        {
            MachineName = Environment.MachineName;
            OSVersion = Environment.OSVersion.ToString();
        }

        /// <summary>
        /// Same serializer settings as DevSeatData.ToString, so null members are omitted from the
        /// JSON.
        /// </summary>
        public override string ToString() =>
            Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings
            {
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
            });
    }

    /// <summary>
    /// Holds one batch: a machine id, a timestamp, the events as a single string and their count.
    /// </summary>
    [EntityName("TelemetryData")]
    internal class TelemetryData : cnticq<TelemetryData>
    {
        private string machineId = string.Empty;
        [Newtonsoft.Json.JsonProperty(PropertyName = "MachineId")]
        public string MachineId { get => this.machineId; set => this.machineId = value; }

        private System.DateTime batchTimestamp;
        [Newtonsoft.Json.JsonProperty(PropertyName = "BatchTimestamp")]
        public System.DateTime BatchTimestamp { get => this.batchTimestamp; set => this.batchTimestamp = value; }

        private string eventsJson = string.Empty;
        [Newtonsoft.Json.JsonProperty(PropertyName = "EventsJson")]
        public string EventsJson { get => this.eventsJson; set => this.eventsJson = value; }

        private int eventCount = 0;
        [Newtonsoft.Json.JsonProperty(PropertyName = "EventCount")]
        public int EventCount { get => this.eventCount; set => this.eventCount = value; }

        /// <summary>
        /// Leaves PartitionKey and the inherited version member at whatever defaults the base type
        /// gives.
        /// </summary>
        public TelemetryData() { }

        public TelemetryData(string machineId, DateTime batchTimestamp, string eventsJson, int eventCount, string version)
        {
            // The yyyyMMdd format gives an eight-digit key, so every batch from the same calendar
            // day shares a partition key. The time of day and DateTimeKind do not affect it.
            PartitionKey = batchTimestamp.ToString("yyyyMMdd");
            MachineId = machineId;
            BatchTimestamp = batchTimestamp;
            EventsJson = eventsJson;
            EventCount = eventCount;
            // EventCount is taken as given and is not checked against the contents of eventsJson.
            jgpohn = version;
        }
    }

    /// <summary>
    /// Represents a single event with a type, a product, free-form properties and a timestamp.
    /// </summary>
    internal class AnalyticsEvent
    {
        private string eventType = string.Empty;
        [Newtonsoft.Json.JsonProperty("event_type")]
        public string EventType { get => this.eventType; set => this.eventType = value; }

        private string product = string.Empty;
        [Newtonsoft.Json.JsonProperty("product")]
        public string Product { get => this.product; set => this.product = value; }

        /// <summary>
        /// Starts as an empty dictionary, but the setter accepts null, which EstimatedSize
        /// tolerates.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> properties = new System.Collections.Generic.Dictionary<string, object>();
        [Newtonsoft.Json.JsonProperty("properties")]
        public System.Collections.Generic.Dictionary<string, object> Properties { get => this.properties; set => this.properties = value; }

        /// <summary>
        /// The default is the UTC time when the object is constructed, not when it is serialized or
        /// sent.
        /// </summary>
        private DateTime timestamp = DateTime.UtcNow;
        [Newtonsoft.Json.JsonProperty("timestamp")]
        public DateTime Timestamp { get => this.timestamp; set => this.timestamp = value; }

        /// <summary>
        /// JsonIgnore keeps this computed value out of the serialized event.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int EstimatedSize
        {
            get
            {
                // A null string counts as length 1. For EventType "scan" and a null Product: 89 +
                // ((4 + 1) << 1) = 99.
                int num = 89 + (((EventType?.Length ?? 1) + (Product?.Length ?? 1)) << 1);
                // Each property adds twice its key length plus 84; values are not measured.
                // Continuing the example, a key "id" adds 4 + 84 = 88, for a total of 187.
                if (Properties != null)
                    foreach (var kvp in Properties)
                        num += ((kvp.Key?.Length ?? 1) << 1) + 84;
                return num;
            }
        }
    }

    internal class AnalyticsEventBatch
    {
        /// <summary>
        /// Starts empty, so a new batch serializes with an empty events array rather than null.
        /// </summary>
        private System.Collections.Generic.List<AnalyticsEvent> events = new System.Collections.Generic.List<AnalyticsEvent>();
        [Newtonsoft.Json.JsonProperty("events")]
        public System.Collections.Generic.List<AnalyticsEvent> Events { get => this.events; set => this.events = value; }

        private string productVersion;
        [Newtonsoft.Json.JsonProperty("product_version")]
        public string ProductVersion { get => this.productVersion; set => this.productVersion = value; }

        private string machineId;
        [Newtonsoft.Json.JsonProperty("machine_id")]
        public string MachineId { get => this.machineId; set => this.machineId = value; }

        /// <summary>
        /// Set at construction in UTC, independent of the timestamps of the events it holds.
        /// </summary>
        private System.DateTime batchTimestamp = System.DateTime.UtcNow;
        [Newtonsoft.Json.JsonProperty("batch_timestamp")]
        public System.DateTime BatchTimestamp { get => this.batchTimestamp; set => this.batchTimestamp = value; }

        /// <summary>
        /// Maps eight specific input values to fixed negative results and returns -1 for any other
        /// value. It reads no instance state.
        /// </summary>
        internal static int GetCode(int value)
        {
            switch (value)
            {
                case 127:
                    return -256;
                case 132:
                    return -255;
                case 135:
                    return -252;
                case 136:
                    return -249;
                case 137:
                    return -254;
                case 141:
                    return -24;
                case 143:
                    return -20;
                case 144:
                    return -23;
                default:
                    return -1;
            }
        }
    }
}
