using Newtonsoft.Json;

// ReSharper disable once CheckNamespace

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Class representing a license.
    /// </summary>
    class rnfequ : rnfeqh // License
    {
        /// <summary>
        /// Licence record; every optional field stays null when the reply omits it.
        /// </summary>
        private string fstmco;
        /// <summary>
        /// Nullable so a missing status is distinct from the enum's default value.
        /// </summary>
        private rnferd? fstmcp;
        /// <summary>
        /// Null means no limit was sent, which is not the same as zero.
        /// </summary>
        private int? fstmcq;
        private int? fstmcr;
        private int? fstmcs;
        private string fstmct;
        private bool? fstmcu;
        private string fstmcv;
        /// <summary>
        /// Over-use and email flags are tracked separately so a warning is not sent twice.
        /// </summary>
        private bool? fstmcw;
        private bool? fstmcx;

        /// <summary>
        /// Returns or sets the license key
        /// </summary>
        [JsonProperty("LicenseKey")]
        public string xlgeyh { get => fstmco; set => fstmco = value; }

        /// <summary>
        /// Returns or sets the license status
        /// </summary>
        [JsonProperty("Status")]
        public rnferd? pjcsqx { get => fstmcp; set => fstmcp = value; }

        /// <summary>
        /// Limit to the number of machines that can use the license key
        /// </summary>
        [JsonProperty("DevLimit")]
        public int? pjcsqy { get => fstmcq; set => fstmcq = value; }

        /// <summary>
        /// Limit to the number of locations that can use the license key
        /// </summary>
        [JsonProperty("LocationLimit")]
        public int? pjcsqz { get => fstmcr; set => fstmcr = value; }

        /// <summary>
        /// Limit to the number of projects that can use the license key
        /// </summary>
        [JsonProperty("ProjectLimit")]
        public int? pjcsra { get => fstmcs; set => fstmcs = value; }

        /// <summary>
        /// Defines the URL that holds the information about how to upgrade the license
        /// </summary>
        [JsonProperty("UpgradeURL")]
        public string pjcsrb { get => fstmct; set => fstmct = value; }

        /// <summary>
        /// defines if the license key has been whitelisted
        /// </summary>
        [JsonProperty("Whitelist")]
        public bool? pjcsrc { get => fstmcu; set => fstmcu = value; }

        /// <summary>
        /// Reason for the whitelisting
        /// </summary>
        [JsonProperty("WhitelistReason")]
        public string pjcsrd { get => fstmcv; set => fstmcv = value; }

        /// <summary>
        /// Is the license currently over used
        /// </summary>
        [JsonProperty("Overuse")]
        public bool? pjcsre { get => fstmcw; set => fstmcw = value; }
        
        /// <summary>
        /// Has the license already sent an email warning of over usage
        /// </summary>
        [JsonProperty("EmailSent")]
        public bool? pjcsrf { get => fstmcx; set => fstmcx = value; }

        /// <summary>
        /// Override to return a serialized object
        /// </summary>
        public override string ToString()
        {
            // Serialises every JsonProperty of this record, including the licence key, so the
            // output holds it in plain text.
            return JsonConvert.SerializeObject(this);
        }
    }
}
