/*
 * Base class for Azure Table records that are also exchanged as JSON, parameterised by the
 * concrete record type T. The table name comes from a TableNameAttribute on T when one is present,
 * otherwise from T's class name, and it also seeds each new record's partition key. Static helpers
 * parse JSON into one record or a list, with Parse accepting either shape. ToJson writes a record
 * or a list back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Azure;
using Azure.Data.Tables;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal abstract class TableEntityModel<T> : ITableEntity, ILicenseKeyEntity
    {
        [JsonIgnore]
        public static string TableName
        {
            get
            {
                // Reflection runs on every access, including once per constructed instance through
                // the PartitionKey initializer. The first matching attribute, inherited ones
                // included, supplies the name.
                var attributes = typeof(T).GetCustomAttributes(typeof(TableNameAttribute), true);
                if (attributes.Length == 0)
                    return typeof(T).Name;

                return ((TableNameAttribute)attributes.First()).Name;
            }
        }

        [JsonProperty("ProductName")]
        public string ProductName { get; set; } = "";

        [JsonProperty("ProductVersion")]
        public string ProductVersion { get; set; } = "";

        /// <summary>
        /// Every record of one type shares a single partition named after its table.
        /// </summary>
        [JsonProperty(PropertyName = "PartitionKey")]
        public string PartitionKey { get; set; } = TableName;

        [JsonProperty(PropertyName = "RowKey")]
        public string RowKey { get; set; } = Guid.NewGuid().ToString();

        [JsonProperty(PropertyName = "Timestamp")]
        public DateTimeOffset? Timestamp { get; set; } = DateTimeOffset.UtcNow;

        [JsonProperty(PropertyName = "ETag")]
        public ETag ETag { get; set; } = ETag.All;

        [JsonProperty(PropertyName = "LicenseKey")]
        public string LicenseKey { get; set; } = "";

        public static T FromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> FromJsonList(string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// Tries a JSON array first, then a single object wrapped in a one-item list, and returns
        /// null when both parses throw. The literal null parses as a null list on the first try and
        /// is returned as null.
        /// </summary>
        public static List<T> Parse(string json)
        {
            try
            {
                return FromJsonList(json);
            }
            catch
            {
            }

            try
            {
                var item = FromJson(json);
                return item != null ? new List<T> { item } : new List<T>();
            }
            catch
            {
            }

            return null;
        }

        public string ToJson(bool indented = false)
        {
            // SerializeObject uses the runtime type, so members declared on the derived T are
            // written too.
            return JsonConvert.SerializeObject(this, indented ? Formatting.Indented : Formatting.None);
        }

        public static string ToJson(List<T> items, bool indented = false)
        {
            return JsonConvert.SerializeObject(items, indented ? Formatting.Indented : Formatting.None);
        }

        public override string ToString()
        {
            return ToJson(false);
        }
    }
}
