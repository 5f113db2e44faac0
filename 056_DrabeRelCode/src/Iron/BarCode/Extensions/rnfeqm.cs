/*
 * JSON-mapped record of a license key with a message, an optional date range and a block-list
 * flag; each property wraps a private field under a fixed Newtonsoft.Json name.
 */
using System;

using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class rnfeqm : rnfeqh
    {
        string licenseKey;

        [JsonProperty("LicenseKey")]
        public string xlgeyh { get { return licenseKey; } set { licenseKey = value; } }

        string message;

        [JsonProperty("Message")]
        public string vodcre { get { return message; } set { message = value; } }

        DateTime? dateFrom;

        [JsonProperty("DateFrom")]
        public DateTime? vodcrf { get { return dateFrom; } set { dateFrom = value; } }

        DateTime? dateTo;

        [JsonProperty("DateTo")]
        public DateTime? vodcrg { get { return dateTo; } set { dateTo = value; } }

        bool internalBlockList;

        [JsonProperty("InternalBlockList")]
        public bool vodcrh { get { return internalBlockList; } set { internalBlockList = value; } }

        /// <summary>
        /// The block-list flag defaults to true, so deserialized JSON without "InternalBlockList"
        /// leaves it set.
        /// </summary>
        public rnfeqm()
        {
            this.internalBlockList = true;
        }
    }
}
