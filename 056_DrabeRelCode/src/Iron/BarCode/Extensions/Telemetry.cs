/*
 * Bundles telemetry events for one machine and product version into a signed document with a
 * timestamped random Id and a 30-day expiry. Signator joins every event and header field into one
 * string for StringHelpers.Encode. IsValid requires at least one event plus a matching signature.
 * RetrieveLastWeek returns the stored documents and then deletes telemetry files whose creation
 * time is more than 30 days old.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

#nullable enable

namespace Iron.BarCode.Extensions
{
    [Document("Telemetry")]
    [Cache(false)]
    internal class Telemetry : Document<Telemetry>
    {
        private string _id = NewId();

        public Telemetry() { }

        public Telemetry(List<TelemetryEvent> telemetryEvents, string machineId, string productVersion)
        {
            TelemetryEvents = telemetryEvents;
            MachineId = machineId;
            ProductVersion = productVersion;
            // Tag holds a fixed value instead of machine or version data, but it still enters the
            // signature.
            Tag = "2100-01-01T00:00:00Z";
            ExpiresUtc = DateTime.UtcNow.AddDays(30);
            Signature = Signator();
        }


        [JsonProperty("TelemetryEvents")]
        public List<TelemetryEvent>? TelemetryEvents { get; set; }

        [JsonProperty("MachineId")]
        public string? MachineId { get; set; }

        [JsonProperty("ProductVersion")]
        public string? ProductVersion { get; set; }

        [JsonIgnore]
        public override string Id { get => _id; set => _id = value; }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                return
                    TelemetryEvents != null && TelemetryEvents.Count > 0 &&
                    Signature != null && Signature == Signator();
            }
        }

        private static string NewId()
        {
            // Id takes the form yyyyMMddHHmmss_ followed by the first 8 hex digits of a new GUID,
            // so documents created in the same second are unlikely to collide.
            var now = DateTime.Now;
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

            return string.Format("{0:yyyyMMddHHmmss}_{1}", now, suffix);
        }

        public override string Signator()
        {
            var src = new StringBuilder();

            if (TelemetryEvents != null)
            {
                foreach (var item in TelemetryEvents)
                {
                    src.Append(item.Class);
                    src.Append(item.Method);
                    // Ticks add the exact timestamp value, so this part does not depend on date
                    // formatting.
                    src.Append(item.ExecDateTimeUtc.Ticks);
                    if (item.Variables != null)
                    {
                        // Variables are sorted by key so the signature does not depend on the
                        // order they are stored in.
                        foreach (var variable in item.Variables.OrderBy(p => p.Key))
                        {
                            src.Append(variable.Key);
                            src.Append(variable.Value);
                        }
                    }
                }
            }

            src.Append(MachineId);
            src.Append(ProductVersion);
            src.Append(OwnerId);
            src.Append(Tag);
            src.Append(ExpiresUtc);
            src.Append(Retry);

            return StringHelpers.Encode(src.ToString());
        }

        public static List<Telemetry> RetrieveLastWeek()
        {
            // Retrieve is called before VacuumTelemetry, so the returned list reflects the store
            // before any deletion.
            var actives = Telemetry.Retrieve();

            VacuumTelemetry();

            return actives!;
        }

        private static void VacuumTelemetry()
        {
            try
            {
                var filepath = DocumentStore.FetchPath("Telemetry");
                // A missing folder means there is nothing to clean. Exceptions at either level are
                // swallowed, so cleanup never throws and one failing file does not stop the rest.
                if (!Directory.Exists(filepath)) return;

                var telemetryFiles = Directory.GetFiles(filepath).Where(f => f.EndsWith(".json")).ToList();

                foreach (var file in telemetryFiles)
                {
                    try
                    {
                        // Check the creation time of the file
                        var fileInfo = new FileInfo(file);
                        var creationTime = fileInfo.CreationTimeUtc;

                        // If the file is older than 30 days, delete it
                        if (creationTime < DateTime.UtcNow.AddDays(-30))
                        {
                            File.Delete(file);
                        }
                    }
                    catch
                    {
                        // Do nothing
                    }
                }
            }
            catch
            {
                // Do nothing
            }
        }
    }
}
