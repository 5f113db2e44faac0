/*
 * Holds plain data shapes for license information received as JSON and for rows written to Azure
 * Tables. NuGetInfo and LicenseInfo are filled by Newtonsoft from JSON whose field names differ in
 * places from the C# property names. NuGetInfo can render itself as indented JSON or as a short
 * multi-line text summary. The two table entities carry the standard table keys plus email logging
 * fields and cache counters.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Azure.Data.Tables;
using System;
using Azure;

namespace Iron.BarCode.Extensions
{
    internal class NuGetInfo
    {
        /// <summary>
        /// JSON field names differ from the property names here, so the JSON side must use
        /// ProductName, CustomerOrderInfo, LicenseType, ExpiryString and KeyExpired.
        /// </summary>
        [JsonProperty("ProductName")]
        public string NuGetTitle { get; set; }

        [JsonProperty("CustomerOrderInfo")]
        public string LicensedTo { get; set; }

        [JsonProperty("LicenseType")]
        public string LicenseType { get; set; }

        [JsonProperty("ExpiryString")]
        public string LicenseExpiresInHuman { get; set; }


        [JsonProperty("KeyExpired")]
        public bool LicenseExpired { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Builds four lines separated by the platform newline, with each label tab-separated from
        /// its value. The Expire Time label is added only when includeNugetTitle is true; otherwise
        /// the expiry text stands alone on the last line.
        /// </summary>
        public string GetLicenseAssertionMessage(bool includeNugetTitle = false)
        {
            return $"License Type:\t {NuGetTitle}{Environment.NewLine}Licensed To:\t {LicensedTo}{Environment.NewLine}License Type:\t {LicenseType}{Environment.NewLine}{(includeNugetTitle ? "Expire Time:\t " : "")}{LicenseExpiresInHuman}";

        }
    }
    internal class LicenseInfo
    {
        [JsonProperty("DevLimit")]
        public int? DevLimit { get; set; }

        [JsonProperty("DevCount")]
        public int? DevCount { get; set; }
        [JsonProperty("LocationLimit")]
        public int? LocationLimit { get; set; }
        [JsonProperty("LocationCount")]
        public int? LocationCount { get; set; }
        [JsonProperty("ProjectLimit")]
        public int? ProjectLimit { get; set; }
        [JsonProperty("ProjectCount")]
        public int? ProjectCount { get; set; }
        
        [JsonProperty("UpgradeUrl")]
        public string UpgradeUrl { get; set; }
    }
    internal class UserEmailsLoggerTableEntity : ILicenseEmailEntity, ITableEntity
    {
        public string PartitionKey { get; set; }
        /// <summary>
        /// Each instance gets a new GUID row key, while PartitionKey starts null and has to be
        /// assigned before the entity can be written to a table.
        /// </summary>
        public string RowKey { get; set; } = Guid.NewGuid().ToString();
        public DateTimeOffset? Timestamp { get; set; }
        public ETag ETag { get; set; }

        public string LicenseKey { get; set; }
        public string ProductName { get; set; }
        public string EmailMembers { get; set; }
        public int MemberTier { get; set; }

        /// <summary>
        /// Starts empty rather than null, so callers can add entries without a null check.
        /// </summary>
        public Dictionary<string, Object> TableAttributes { get; set; } = new Dictionary<string, Object>();
    }

    internal class LicenseCacheTableEntity : ITableEntity
    {
        public string PartitionKey { get; set; }
        public string RowKey { get; set; }
        public DateTimeOffset? Timestamp { get; set; }
        public ETag ETag { get; set; }
        /// <summary>
        /// These counters start at zero on a new instance.
        /// </summary>
        public int MissCount { get; set; }
        public int SuccessCount { get; set; }
        public int ThresholdCount { get; set; }
        public string LicenseKey { get; set; }
    }
}
