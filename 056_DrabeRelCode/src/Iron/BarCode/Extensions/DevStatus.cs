/*
 * Records a signed Ok or NotOk response for one machine and project, keyed as MachineId_ProjectId.
 * InServingAge decides whether a stored response may still be used. IsValid accepts only a
 * correctly signed Ok response, and Retrieve looks entries up by the same key that Id builds.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [Document("DevStatus")]
    [Cache(false)]
    internal class DevStatus : Document<DevStatus>
    {
        public DevStatus() { }

        public DevStatus(VersionCandidate vc, bool OK, string exeVersion, DateTime waitUntilUtc, string? productScope = null)
        {
            OwnerId = vc.OwnerId;
            MachineId = vc.MachineId;
            ProjectId = vc.ProjectId;
            ProductScope = productScope ?? vc.ProductScope;
            Response = OK ? OkResponse : NotOkResponse;
            Tag = exeVersion;
            ExpiresUtc = waitUntilUtc;
            Signature = Signator();
        }

        private static readonly int attemptInterval = 3600;
        public static readonly string NotOkResponse = "NotOk";
        public static readonly string OkResponse = "Ok";

        [JsonProperty("MachineId")]
        public string? MachineId { get; set; }

        [JsonProperty("ProjectId")]
        public string? ProjectId { get; set; }

        [JsonProperty("Location")]
        public string? ProductScope { get; set; }

        [JsonProperty("Response")]
        public string? Response { get; set; }

        [JsonIgnore]
        public override string Id
        {
            get => MachineId + "_" + ProjectId;
        }

        [JsonIgnore]
        public override bool InServingAge
        {
            get
            {
                // Without a Retry time, the entry always counts as in serving age.
                if (!Retry.HasValue) return true;

                // An Ok response defers to IsServable, and any other non-null string other than
                // NotOk counts as servable. A null or NotOk response becomes usable again only
                // 3600 seconds after Retry.
                if (Response != null && Response != NotOkResponse)
                {
                    if (Response != OkResponse) return true;
                    return IsServable;
                }

                return Retry.Value.AddSeconds(attemptInterval) < DateTime.UtcNow;
            }
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                return !string.IsNullOrEmpty(OwnerId) && !string.IsNullOrEmpty(Response) && !string.IsNullOrEmpty(Tag) && ExpiresUtc.HasValue &&
                    !string.IsNullOrEmpty(Signature) && Signature == Signator() &&
                    Response == OkResponse;
            }
        }

        public override string Signator()
        {
            // ProductScope is not part of the signature, so it can change without making the entry
            // invalid.
            var src = $"{OwnerId}|{Response}|{Tag}|{MachineId}|{ProjectId}|{ExpiresUtc}|{Retry}";

            return StringHelpers.Encode(src);
        }

        internal static DevStatus? Retrieve(string license, VersionCandidate versionCandidate)
        {
            // This key must match the MachineId + "_" + ProjectId format that Id produces, or
            // stored entries would not be found.
            return Document<DevStatus>.retrieveSafe(license, versionCandidate.MachineId + "_" + versionCandidate.ProjectId);
        }
    }
}
