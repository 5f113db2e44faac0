/*
 * Caches the status of one machine and project as OK or OPTOUT, together with a checksum over the
 * key, response, hash, ids and dates. IsExpired treats a missing timestamp or an OPTOUT response
 * as expired, and an OK response as expired exactly when IsTrial is set. Any other response,
 * including null, falls back to CACHE_DURATION seconds after Timestamp. IsValid accepts only the
 * two known responses, and only with a checksum that matches the current fields.
 */
using Iron.BarCode.Extensions;

using Newtonsoft.Json;

using System;
using System.Net.Http;

namespace Iron.BarCode.Extensions
{
    [FileName("DevStatus")]
    [DataFormat(false)]
    class DevStatus : CachedApiRequestBase<DevStatus>
    {
        /// <summary>
        /// Read once when the type is initialised; the code uses it as a number of seconds.
        /// </summary>
        private static readonly int CACHE_DURATION = ResourceNumbers.Get(1070); // seconds

        public static readonly string DEVICE_STATUS_OPTOUT = "OPTOUT";
        public static readonly string DEVICE_STATUS_OK = "OK";

        [JsonProperty("MachineId")]
        public string MachineId { get => _MachineId; set => _MachineId = value; }
        private string _MachineId;

        [JsonProperty("ProjectId")]
        public string ProjectId { get => _ProjectId; set => _ProjectId = value; }
        private string _ProjectId;

        [JsonProperty("Location")]
        public string Location { get => _Location; set => _Location = value; }
        private string _Location;

        [JsonProperty("Response")]
        public string Response { get => _Response; set => _Response = value; }
        private string _Response;


        [JsonIgnore]
        public override string Identifier => MachineId + ResourceStrings.Get(49514) + ProjectId;

        [JsonIgnore]
        public override bool IsExpired
        {
            get
            {
                if (Timestamp == null)
                    return true;

                if (Response != null)
                {
                    if (Response == DEVICE_STATUS_OPTOUT)
                        return true;

                    // license is verified
                    if (Response == DEVICE_STATUS_OK)
                        return IsTrial;
                }

                // Example: with a 3600-second duration and a Timestamp of 10:00 UTC, the entry
                // counts as expired after 11:00 UTC. Timestamp is compared with UtcNow, so it has
                // to hold UTC.
                DateTime? expiration = Timestamp?.AddSeconds(CACHE_DURATION);
                DateTime now = DateTime.UtcNow;

                if (expiration == null)
                    return true;

                return (expiration < now);
            }
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                if (
                    !string.IsNullOrEmpty(ApiKey) &&
                    !string.IsNullOrEmpty(Response) &&
                    !string.IsNullOrEmpty(Checksum) &&
                    (Response == DEVICE_STATUS_OK || Response == DEVICE_STATUS_OPTOUT)
                    )
                {
                    return Checksum == getChecksum();
                }
                return false;
            }
        }


        public DevStatus() { }

        public DevStatus(
            LicenseDetails license,
            bool isValid,
            string location,
            DateTime timestamp,
            string previousChecksum = null)
        {
            ApiKey = license.LicenseKey;
            MachineId = license.MachineId;
            ProjectId = license.ProjectId;
            // When previousChecksum is given, it is stored in Location in place of the license's
            // location; the location argument goes to ProjectHash.
            Location = previousChecksum ?? license.Location;
            Response = isValid ? DEVICE_STATUS_OK : DEVICE_STATUS_OPTOUT;
            ProjectHash = location;
            RequestDate = timestamp;
            // Computed after every other field is set, because getChecksum reads them; Location is
            // not part of the checksum.
            Checksum = getChecksum();
        }

        public override string getChecksum()
        {
            // Null fields add nothing, and dates are formatted to the second, so differences under
            // a second leave the checksum unchanged.
            string set = (ApiKey ?? "") + (Response ?? "") + (ProjectHash ?? "")
                    + (MachineId ?? "") + (ProjectId ?? "")
                    + (RequestDate?.ToString("yyyy-MM-dd-HH-mm-ss") ?? "")
                    + (Timestamp?.ToString("yyyy-MM-dd-HH-mm-ss") ?? "");

            string result = Checksums.EncodeAlt(set); 
            return result;
        }

        internal static DevStatus getFromCache(string ApiKey, LicenseDetails license)
        {
            // Looks up the cache under the machine id and the project id joined by a literal dot.
            return getFromCache(ApiKey, license.MachineId + "." + license.ProjectId);
        }
    }
}
