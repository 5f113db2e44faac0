/*
 * Stores a message tied to a license key as an Azure Table row, with an activity window given by
 * DateFrom and DateTo. A new instance gets a fixed default partition, a random GUID row key and
 * the current UTC time as Timestamp, so each new message is a distinct row unless its keys are
 * set. IsActive checks the window against the clock on each read and is left out of JSON.
 */
using Azure.Data.Tables;namespace Iron.BarCode.Extensions
{
    internal class LicenseMessageEntity : Azure.Data.Tables.ITableEntity, Iron.BarCode.Extensions.pssbyx
    {
        string licenseKey;
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string xvnpsu
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }
        string message;
        [Newtonsoft.Json.JsonProperty("Message")]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        string partitionKey = psscez.kwbmiq(3716);
        [Newtonsoft.Json.JsonProperty("PartitionKey")]
        public string PartitionKey
        {
            get { return partitionKey; }
            set { partitionKey = value; }
        }
        /// <summary>
        /// A fresh GUID per instance keeps row keys distinct within the shared default partition;
        /// loaded or deserialized values replace it through the setter.
        /// </summary>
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
        /// ETag.All is the wildcard tag, so ETag-checked table updates match any stored version
        /// instead of failing on a concurrency mismatch.
        /// </summary>
        Azure.ETag eTag = Azure.ETag.All;
        [Newtonsoft.Json.JsonProperty("ETag")]
        public Azure.ETag ETag
        {
            get { return eTag; }
            set { eTag = value; }
        }
        private static string NewRowKey()
        {
            return System.Guid.NewGuid().ToString();
        }
        /// <summary>
        /// The start date is built from numeric constants and marked as UTC, which Json.NET keeps
        /// when writing it under its default round-trip handling.
        /// </summary>
        System.DateTime dateFrom = System.DateTime.SpecifyKind(new System.DateTime(psscfa.kwbmit(1097), psscfa.kwbmit(0), psscfa.kwbmit(0)), System.DateTimeKind.Utc);
        [Newtonsoft.Json.JsonProperty("DateFrom")]
        public System.DateTime DateFrom
        {
            get { return dateFrom; }
            set { dateFrom = value; }
        }
        /// <summary>
        /// DateTo defaults to DateTime.MaxValue, so a message with no end date stays active once
        /// DateFrom has passed.
        /// </summary>
        System.DateTime dateTo = System.DateTime.SpecifyKind(System.DateTime.MaxValue, System.DateTimeKind.Utc);
        [Newtonsoft.Json.JsonProperty("DateTo")]
        public System.DateTime DateTo
        {
            get { return dateTo; }
            set { dateTo = value; }
        }
        [Newtonsoft.Json.JsonIgnore]
        public bool IsActive
        {
            get
            {
                // Both bounds are inclusive, so a message counts as active exactly at DateFrom and
                // at DateTo; UtcNow is read twice, so the two comparisons may see slightly
                // different instants.
                return DateFrom <= System.DateTime.UtcNow && DateTo >= System.DateTime.UtcNow;
            }
        }
    }
}
