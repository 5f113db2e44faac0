using System;
using Newtonsoft.Json;
using IronSoftware.Licenses.Common.Data;


namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// JSON reply describing a license key's block status. The JsonProperty names must match the
    /// reply's field names exactly, or the values stay at their defaults.
    /// </summary>
    internal class ApiSettings : orrbcs
    {
        [JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get
            {
                return this.licenseKey;
            }
            set
            {
                this.licenseKey = value;
            }
        }
        [JsonProperty("Message")]
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
        [JsonProperty("DateFrom")]
        public DateTime? DateFrom
        {
            get
            {
                return this.dateFrom;
            }
            set
            {
                this.dateFrom = value;
            }
        }
        [JsonProperty("DateTo")]
        public DateTime? DateTo
        {
            get
            {
                return this.dateTo;
            }
            set
            {
                this.dateTo = value;
            }
        }
        /// <summary>
        /// Newtonsoft only overwrites this when the reply contains the field. Otherwise the value
        /// set in the constructor is kept.
        /// </summary>
        [JsonProperty("InternalBlockList")]
        public bool InternalBlockList
        {
            get
            {
                return this.internalBlockList;
            }
            set
            {
                this.internalBlockList = value;
            }
        }
        [JsonProperty("BlockType")]
        public BlockType BlockType
        {
            get
            {
                return this.blockType;
            }
            set
            {
                this.blockType = value;
            }
        }
        /// <summary>
        /// Runs before deserialization, so whatever it sets here is the fallback for a reply that
        /// omits InternalBlockList.
        /// </summary>
        public ApiSettings()
        {
            this.internalBlockList = orrbkn.jcomog(2) != 0;
        }
        private string licenseKey;
        private string message;
        private DateTime? dateFrom;
        private DateTime? dateTo;
        private bool internalBlockList;
        private BlockType blockType;
    }
}
