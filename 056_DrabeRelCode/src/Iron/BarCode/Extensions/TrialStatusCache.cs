/*
 * Caches a signed trial expiration date per machine. The copying constructor keeps only MachineId
 * from the source, stores the given signature string in Tag, sets the date and signs again.
 */
using System;
using Newtonsoft.Json;

#nullable enable

namespace Iron.BarCode.Extensions
{
    [Document("TrialStatusCache")]
    [Cache(true)]
    internal class TrialStatusCache : Document<TrialStatusCache>
    {
        public TrialStatusCache() { }

        public TrialStatusCache(TrialStatusCache orig, string signature, DateTime trialExpirationSunset) 
        {
            MachineId = orig.MachineId;
            Tag = signature;
            TrialExpirationDate = trialExpirationSunset;
            Signature = Signator();
        }

        [JsonProperty("MachineId")]
        public string? MachineId { get; set; }

        [JsonProperty("TrialExpirationDate")]
        public DateTime? TrialExpirationDate { get; set; }

        /// <summary>
        /// A null MachineId gives an empty Id.
        /// </summary>
        public override string Id { get => MachineId ?? ""; }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                return
                    !string.IsNullOrEmpty(Tag) && TrialExpirationDate.HasValue && !string.IsNullOrEmpty(Signature) && Signature == Signator();
            }
        }

        public override string Signator()
        {
            // Joins every signed field with '|'. Changing Tag, MachineId, the date or Retry after
            // construction makes IsValid false.
            var src = $"{Tag}|{MachineId}|{TrialExpirationDate}|{Retry}";

            return StringHelpers.Encode(src);
        }
    }
}
