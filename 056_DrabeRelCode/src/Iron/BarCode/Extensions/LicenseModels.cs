/*
 * Defines two Azure Table entity records for license data that also round-trip through Newtonsoft
 * JSON. Each JSON name is pinned by an attribute, so renaming a property does not change the
 * serialized field. LicenseBlockKeyModel holds a key with a message, a validity window and an
 * optional block type, and it can work out a block type from those dates. LocationLicense holds
 * per-key limits, whitelist flags and a block status, and its static FromJson turns a JSON array
 * into a list of them. Both types fill their table keys, timestamp and ETag when constructed, so a
 * new instance is ready to insert without further setup.
 */
using System;
using System.Collections.Generic;
using Azure;
using Azure.Data.Tables;
using IronSoftware.Licenses.Common.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Iron.BarCode.Extensions
{
    /*
       LICENSE MODELS
       Required for serializing license records.

       One license may have multiple license keys.
     */
    internal partial class LicenseBlockKeyModel : ITableEntity, ILicenseKeyEntity
    {
        #region Private Fields
        private string licenseKey;
        private string message;
        private BlockType? type;
        /// <summary>
        /// These defaults mark an open validity window. GetBlockType treats a record whose dates
        /// still hold these values as its default case, so changing either default changes that
        /// result.
        /// </summary>
        private DateTime dateFrom = DateTime.SpecifyKind(new DateTime(2014, 1, 1), DateTimeKind.Utc);
        private DateTime dateTo = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

        [JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        [JsonProperty("Message")]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }


        /// <summary>
        /// The keys are assigned once per instance at construction. Deserialization then overwrites
        /// them with the stored values, so only freshly created records get new keys.
        /// </summary>
        [JsonProperty("PartitionKey")]
        public string PartitionKey { get; set; } = GetPartitionKey();

        [JsonProperty("RowKey")]
        public string RowKey { get; set; } = GetRowKey();

        [JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;

        /// <summary>
        /// ETag.All is the wildcard tag, so a conditional table write with this value matches any
        /// existing entity version rather than one specific version.
        /// </summary>
        [JsonProperty("ETag")]
        public global::Azure.ETag ETag { get; set; } = ETag.All;


        [JsonProperty("DateFrom")]
        public DateTime DateFrom
        {
            get { return dateFrom; }
            set { dateFrom = value; }
        }

        [JsonProperty("DateTo")]
        public DateTime DateTo
        {
            get { return dateTo; }
            set { dateTo = value; }
        }

        /// <summary>
        /// This is stored under the JSON name BlockType, not Type. Null means no explicit type,
        /// which sends GetBlockType to its date check.
        /// </summary>
        [JsonProperty("BlockType")]
        public BlockType? Type
        {
            get { return type; }
            set { type = value; }
        }


        #endregion Private Fields

        /// <summary>
        /// An explicit Type always wins; otherwise both dates are compared by calendar day. With
        /// the default dates, DateFrom.Date equals minDate, and DateTo (DateTime.MaxValue) has the
        /// same Date as maxDate, so both checks pass and the result is DotNetLicense. Moving either
        /// date, for example setting DateTo to any earlier day, yields Framework.
        /// </summary>
        private BlockType GetBlockType()
        {
            //if a type has already been explicitly defined, then use it
            if (this.Type != null)
                return Type.Value;

            var minDate = new DateTime(2014, 1, 1, 0, 0, 0, DateTimeKind.Utc).Date;
            var maxDate = new DateTime(9999, 12, 31, 23, 59, 59, DateTimeKind.Utc).Date;

            // Time of day is dropped on both sides, so a DateFrom set later on the default start
            // day still counts as the default.
            var isLicensedBeforeJan2015 = DateFrom.Date == minDate;
            var isLicensedAfterJan2015 = DateTo.Date >= maxDate;

            //if both dates still hold their defaults then it's a dot net license
            if (isLicensedBeforeJan2015 & isLicensedAfterJan2015)
                return BlockType.DotNetLicense;

            return BlockType.Framework;
        }


        /// <summary>
        /// A fresh GUID per instance keeps row keys unique within a partition.
        /// </summary>
        private static string GetRowKey() => Guid.NewGuid().ToString();
    }


    /*
     DEVELOPER LICENSE MODELS
     Required for serializing developer license records.

     A license may have multiple "location licenses".
     */

    internal class LocationLicense : ITableEntity, ILicenseKeyEntity
    {

        private string licenseKey;
        /// <summary>
        /// PartitionKey is the UTC creation day formatted as yyyyMMdd. Every record created on the
        /// same UTC day therefore lands in one partition, with each row told apart by its GUID row
        /// key.
        /// </summary>
        private string partitionKey = GetPartitionKey();
        private string rowKey = GetRowKey();
        private DateTimeOffset? timeStamp = DateTimeOffset.UtcNow;
        private ETag eTag = ETag.All;

        /// <summary>
        /// Null limits stay null through JSON, so a null limit is distinct from a limit of zero.
        /// </summary>
        private int? devLimit = null;
        private int? locationLimit = null;
        private int? projectLimit = null;
        private string upgradeURL = "";
        private DateTimeOffset? emailSentAt = null;
        private bool whitelist = false;
        private string whitelistReason = null;
        private LicenseBlockStatus? status = LicenseBlockStatus.Unassigned;
        private DateTimeOffset? blockDate = null;

        [JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }


        [JsonProperty("PartitionKey")]
        public string PartitionKey { get { return partitionKey; } set { partitionKey = value; } }

        [JsonProperty("RowKey")]
        public string RowKey { get { return rowKey; } set { rowKey = value; } }

        [JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp { get { return timeStamp; } set { timeStamp = value; } }

        [JsonProperty("ETag")]
        public ETag ETag { get { return eTag; } set { eTag = value; } }

        [JsonProperty(PropertyName = "DevLimit")]
        public int? DevLimit
        {
            get { return devLimit; }
            set { devLimit = value; }
        }

        [JsonProperty(PropertyName = "LocationLimit")]
        public int? LocationLimit
        {
            get { return locationLimit; }
            set { locationLimit = value; }
        }

        [JsonProperty(PropertyName = "ProjectLimit")]
        public int? ProjectLimit
        {
            get { return projectLimit; }
            set { projectLimit = value; }
        }

        [JsonProperty(PropertyName = "UpgradeURL")]
        public string UpgradeURL
        {
            get { return upgradeURL; }
            set { upgradeURL = value; }
        }


        [JsonProperty(PropertyName = "EmailSentAt")]
        public DateTimeOffset? EmailSentAt
        {
            get { return emailSentAt; }
            set { emailSentAt = value; }
        }

        [JsonProperty(PropertyName = "Whitelist")]
        public bool Whitelist
        {
            get { return whitelist; }
            set { whitelist = value; }
        }

        [JsonProperty(PropertyName = "WhitelistReason")]
        public string WhitelistReason
        {
            get { return whitelistReason; }
            set { whitelistReason = value; }
        }

        /// <summary>
        /// StringEnumConverter writes the status as its enum name instead of its number. JSON
        /// readers therefore see text, and reordering the enum members does not change the stored
        /// JSON.
        /// </summary>
        [JsonProperty(PropertyName = "Status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public LicenseBlockStatus? Status
        {
            // defaulted to unassigned so that you can see when assignment occurs
            get { return status; }
            set { status = value; }
        }

        [JsonProperty(PropertyName = "BlockDate")]
        public DateTimeOffset? BlockDate
        {
            get { return blockDate; }
            set { blockDate = value; }
        }

        #region Static
        /// <summary>
        /// This expects a JSON array. A single object throws a serialization exception, and the
        /// literal null returns null rather than an empty list.
        /// </summary>
        public static List<LocationLicense> FromJson(string json)
        {
            return JsonConvert.DeserializeObject<List<LocationLicense>>(json);
        }


        private static string GetPartitionKey() => DateTime.UtcNow.ToString("yyyyMMdd");
        private static string GetRowKey() => Guid.NewGuid().ToString();
        #endregion Static

    }
}
