/*
 * Represents one stored license record as an Azure Table row. Besides the key it holds optional
 * developer, location and project limits, an upgrade address, an email-sent time, a whitelist flag
 * with reason, a status and a block date. A new instance gets a partition key formatted from the
 * current UTC time, a GUID row key, the current time as Timestamp and ETag.All. ParseList turns a
 * JSON array back into records.
 */
using Azure.Data.Tables;namespace Iron.BarCode.Extensions
{
    internal class LicenseRecordEntity : Azure.Data.Tables.ITableEntity, Iron.BarCode.Extensions.pssbyx
    {
        string licenseKey;
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string xvnpsu
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }
        /// <summary>
        /// Taken from the clock when the object is constructed, so two records share a partition
        /// exactly when their creation times format to the same text; loaded rows replace it.
        /// </summary>
        string partitionKey = NewPartitionKey();
        [Newtonsoft.Json.JsonProperty("PartitionKey")]
        public string PartitionKey
        {
            get { return partitionKey; }
            set { partitionKey = value; }
        }
        string rowKey = NewRowKey();
        [Newtonsoft.Json.JsonProperty("RowKey")]
        public string RowKey
        {
            get { return rowKey; }
            set { rowKey = value; }
        }
        System.Nullable<System.DateTimeOffset> timestamp = System.DateTimeOffset.UtcNow;
        [Newtonsoft.Json.JsonProperty("Timestamp")]
        public System.Nullable<System.DateTimeOffset> Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }
        /// <summary>
        /// ETag.All matches any stored version, so ETag-checked updates or deletes overwrite
        /// without an optimistic-concurrency check.
        /// </summary>
        Azure.ETag eTag = Azure.ETag.All;
        [Newtonsoft.Json.JsonProperty("ETag")]
        public Azure.ETag ETag
        {
            get { return eTag; }
            set { eTag = value; }
        }
        /// <summary>
        /// The limits are nullable, unlike the ints in LicenseLimits, so a record can tell a limit
        /// that was never set from a limit of zero; an unset limit is written to JSON as null.
        /// </summary>
        System.Nullable<int> devLimit;
        [Newtonsoft.Json.JsonProperty(PropertyName = "DevLimit")]
        public int? DevLimit
        {
            get { return devLimit; }
            set { devLimit = value; }
        }
        System.Nullable<int> locationLimit;
        [Newtonsoft.Json.JsonProperty(PropertyName = "LocationLimit")]
        public int? LocationLimit
        {
            get { return locationLimit; }
            set { locationLimit = value; }
        }
        System.Nullable<int> projectLimit;
        [Newtonsoft.Json.JsonProperty(PropertyName = "ProjectLimit")]
        public int? ProjectLimit
        {
            get { return projectLimit; }
            set { projectLimit = value; }
        }
        string upgradeUrl = "";
        [Newtonsoft.Json.JsonProperty(PropertyName = "UpgradeURL")]
        public string UpgradeUrl
        {
            get { return upgradeUrl; }
            set { upgradeUrl = value; }
        }
        System.Nullable<System.DateTimeOffset> emailSentAt;
        [Newtonsoft.Json.JsonProperty(PropertyName = "EmailSentAt")]
        public System.Nullable<System.DateTimeOffset> EmailSentAt
        {
            get { return emailSentAt; }
            set { emailSentAt = value; }
        }
        bool whitelist;
        [Newtonsoft.Json.JsonProperty(PropertyName = "Whitelist")]
        public bool Whitelist
        {
            get { return whitelist; }
            set { whitelist = value; }
        }
        string whitelistReason;
        [Newtonsoft.Json.JsonProperty(PropertyName = "WhitelistReason")]
        public string WhitelistReason
        {
            get { return whitelistReason; }
            set { whitelistReason = value; }
        }
        /// <summary>
        /// Status defaults to pssbzt.manual and is written to JSON as the member name rather than
        /// its number through StringEnumConverter; reading accepts the name or, by default, an
        /// integer, and an unknown name makes Json.NET throw.
        /// </summary>
        System.Nullable<pssbzt> status = pssbzt.manual;
        [Newtonsoft.Json.JsonProperty(PropertyName = "Status")]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public pssbzt? Status
        {
            get { return status; }
            set { status = value; }
        }
        System.Nullable<System.DateTimeOffset> blockDate;
        [Newtonsoft.Json.JsonProperty(PropertyName = "BlockDate")]
        public System.Nullable<System.DateTimeOffset> BlockDate
        {
            get { return blockDate; }
            set { blockDate = value; }
        }
        private static string NewPartitionKey()
        {
            // Formats the current UTC time with a fixed format string, so the partition text
            // changes only as often as the finest field in that format changes.
            return System.DateTime.UtcNow.ToString(psscez.kwbmiq(3768));
        }
        private static string NewRowKey()
        {
            return System.Guid.NewGuid().ToString();
        }
        public static System.Collections.Generic.List<Iron.BarCode.Extensions.LicenseRecordEntity> ParseList(string json)
        {
            // Each element is constructed before its JSON values are applied, so fields absent
            // from the JSON keep fresh defaults such as a new GUID row key and a current-time
            // partition key; a JSON null gives a null list.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<LicenseRecordEntity>>(json);
        }
    }
}
