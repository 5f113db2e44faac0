/*
 * A license block that Azure.Data.Tables can store as a table entity and Newtonsoft.Json can carry
 * with the same property names. A new instance starts with a fixed partition key, its own GUID row
 * key, the current UTC time and the wildcard ETag. It also starts with a block window from
 * 1000-01-01 to DateTime.MaxValue. GetBlockType returns Block when it is set and otherwise infers
 * a BlockType from that window.
 */
using System;
using Azure;
using Azure.Data.Tables;
using IronSoftware.Licenses.Common.Data;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseBlock : ITableEntity, cntibp
    {
        private string licenseKey;

        /// <summary>
        /// The JSON key comes from the attribute, so renaming wtghqb leaves the serialized name
        /// LicenseKey unchanged.
        /// </summary>
        [JsonProperty("LicenseKey")]
        public string wtghqb
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        private string message;

        [JsonProperty("Message")]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        private string partitionKey = cntiij.hvdwhf(2581);

        [JsonProperty("PartitionKey")]
        public string PartitionKey
        {
            get { return partitionKey; }
            set { partitionKey = value; }
        }

        /// <summary>
        /// Each construction draws a fresh GUID, so blocks created in the same partition get
        /// distinct row keys; a loaded entity replaces it through the setter.
        /// </summary>
        private string rowKey = NewRowKey();

        [JsonProperty("RowKey")]
        public string RowKey
        {
            get { return rowKey; }
            set { rowKey = value; }
        }

        private DateTimeOffset? timestamp = DateTimeOffset.UtcNow;

        [JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        /// <summary>
        /// ETag.All is the Azure Tables wildcard, so update or delete calls that use this value
        /// match any stored version unless a loaded ETag replaces it.
        /// </summary>
        private ETag eTag = ETag.All;

        [JsonProperty("ETag")]
        public ETag ETag
        {
            get { return eTag; }
            set { eTag = value; }
        }

        /// <summary>
        /// The year-1000 start is the same date GetBlockType checks for, so changing one without
        /// the other changes which windows count as Blocked.
        /// </summary>
        private DateTime dateFrom = DateTime.SpecifyKind(new DateTime(1000, 1, 1), DateTimeKind.Utc);

        [JsonProperty("DateFrom")]
        public DateTime DateFrom
        {
            get { return dateFrom; }
            set { dateFrom = value; }
        }

        private DateTime dateTo = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

        [JsonProperty("DateTo")]
        public DateTime DateTo
        {
            get { return dateTo; }
            set { dateTo = value; }
        }

        /// <summary>
        /// Null means no explicit type, which sends GetBlockType to the date-window rule.
        /// </summary>
        private BlockType? block;

        [JsonProperty("BlockType")]
        public BlockType? Block
        {
            get { return block; }
            set { block = value; }
        }

        private BlockType GetBlockType()
        {
            if (Block.HasValue)
            {
                return Block.Value;
            }

            var a = new DateTime(1000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var b = new DateTime(2000, 12, 31, 23, 59, 59, DateTimeKind.Utc);

            // Only calendar dates are compared and DateTimeKind is not converted. With the
            // defaults, DateFrom is 1000-01-01 and DateTo is DateTime.MaxValue, so both checks
            // hold and the result is Blocked. With DateFrom 2020-05-01, the first check fails and
            // the result is Suspended.
            bool c = DateFrom.Date == a.Date;
            bool d = DateTo.Date >= b.Date;

            if (c && d)
            {
                return BlockType.Blocked;
            }

            return BlockType.Suspended;
        }

        private static string NewRowKey()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
