/*
 * Bundles a list of usage items with an API key and project hash, and seals them with a
 * six-character checksum built from those fields. The constructor assigns every field before
 * computing Checksum, because getChecksum reads them all. IsValid recomputes the checksum from the
 * current fields and compares it, so any edited field makes a stored copy read as invalid.
 */
using Iron.BarCode.Extensions;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Text;

namespace Iron.BarCode.Extensions
{
    [FileName("ApiUsage")]
    [DataFormat(true)]
    class ApiUsageDto : CachedApiRequestBase<ApiUsageDto>
    {
        [JsonProperty("ApiUsageDataList")]
        public List<ApiUsageDataItem> ApiUsageDataList
        {
            get => _apiUsageDataList;
            set => _apiUsageDataList = value;
        }
        private List<ApiUsageDataItem> _apiUsageDataList;

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                // A null list makes Count null, and null compared with 0 is false, so a missing or
                // empty list fails here before the checksum is tried.
                if (!string.IsNullOrEmpty(ApiKey) &&
                    ApiKey != "" &&
                    !string.IsNullOrEmpty(ProjectHash) &&
                    ProjectHash != "" &&
                    ApiUsageDataList?.Count > 0 &&
                    Checksum != null)
                {
                    return Checksum == getChecksum();
                }
                return false;
            }
        }

        [JsonIgnore]
        public override string Identifier
        {
            get => _Identifier;
            set => _Identifier = value;
        }
        /// <summary>
        /// Defaults to the local time of construction, to the second, as a 14-digit string.
        /// </summary>
        private string _Identifier = DateTime.Now.ToString("yyyyMMddHHmmss");

        public override string getChecksum()
        {
            StringBuilder sbApiUsage = new StringBuilder();
            // Each item adds its machine id and then its endpoint, in list order, so reordering
            // the items changes the checksum.
            ApiUsageDataList?.ForEach(item => 
            {
                sbApiUsage.Append(item.MachineId);
                sbApiUsage.Append(item.Endpoint);
            });
            sbApiUsage.Append(ApiKey);
            sbApiUsage.Append(ProjectHash);
            sbApiUsage.Append(RequestDate);
            sbApiUsage.Append(Timestamp);

            string result = Checksums.EncodeAlt(sbApiUsage.ToString());
            return result;
        }

        public ApiUsageDto() { }

        public ApiUsageDto(string apiKey, string projectHash, List<ApiUsageDataItem> apiUsageDataList)
        {
            // Replaces the default identifier with a time format read from ResourceStrings.
            _Identifier = DateTime.Now.ToString(ResourceStrings.Get(49883));
            ApiKey = apiKey;
            ProjectHash = projectHash;
            ApiUsageDataList = apiUsageDataList;
            Checksum = getChecksum();
        }
    }
}
