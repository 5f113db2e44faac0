/*
 * Caches a trial expiration date for a machine and project hash, sealed with a checksum. It reads
 * as valid only while the project hash is set, the expiration lies after the current UTC time and
 * the stored checksum still matches the fields.
 */
using Iron.BarCode.Extensions;

using Newtonsoft.Json;

using System;
using System.Net.Http;

namespace Iron.BarCode.Extensions
{
    [FileName("TrialStatusCache")]
    [DataFormat(true)]
    class TrialStatusDto : CachedApiRequestBase<TrialStatusDto>
    {
        [JsonProperty("MachineId")]
        public string MachineId 
        { 
            get => _MachineId; 
            set => _MachineId = value; 
        }
        private string _MachineId;

        [JsonProperty("TrialExpirationDate")]
        public DateTime? TrialExpirationDate 
        { 
            get => _TrialExpirationDate; 
            set => _TrialExpirationDate = value; 
        }
        private DateTime? _TrialExpirationDate;

        /// <summary>
        /// A null MachineId gives an empty identifier.
        /// </summary>
        public override string Identifier => MachineId ?? "";

        public TrialStatusDto() { }

        /// <summary>
        /// Only MachineId is taken from msg, and Checksum is computed after the other fields are
        /// set.
        /// </summary>
        public TrialStatusDto(TrialStatusDto msg, string projectHash, DateTime expirationDate)
        {
            MachineId = msg.MachineId;
            ProjectHash = projectHash;
            TrialExpirationDate = expirationDate;
            Checksum = getChecksum();
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get 
            {
                if(!string.IsNullOrEmpty(ProjectHash) 
                    && TrialExpirationDate != null &&
                    Checksum != null)
                {
                    return Checksum == getChecksum() && TrialExpirationDate > DateTime.UtcNow;
                }
                return false;
            }
        }

        public override string getChecksum()
        {
            // Dates are joined through their default string form, which follows the current
            // culture, and a null date adds nothing. ApiKey is not included.
            string set = ProjectHash + MachineId + TrialExpirationDate + Timestamp;
            string result = Checksums.EncodeAlt(set); 
            return result;
        }
    }
}
