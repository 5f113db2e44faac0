/*
 * A JSON-mapped record of per-key developer, location and project limits, plus an upgrade URL.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseLimits
    {
        private string licenseKey;

        [JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        /// <summary>
        /// The limit fields stay 0 when the payload omits them.
        /// </summary>
        private int devLimit;

        [JsonProperty(PropertyName = "DevLimit")]
        public int DevLimit
        {
            get { return devLimit; }
            set { devLimit = value; }
        }

        private int locationLimit;

        [JsonProperty(PropertyName = "LocationLimit")]
        public int LocationLimit
        {
            get { return locationLimit; }
            set { locationLimit = value; }
        }

        private int projectLimit;

        [JsonProperty(PropertyName = "ProjectLimit")]
        public int ProjectLimit
        {
            get { return projectLimit; }
            set { projectLimit = value; }
        }

        /// <summary>
        /// Defaults to an empty string, so a payload without the key yields "" rather than null.
        /// The wire name is spelled "UpgradeURL".
        /// </summary>
        private string upgradeUrl = "";

        [JsonProperty(PropertyName = "UpgradeURL")]
        public string UpgradeUrl
        {
            get { return upgradeUrl; }
            set { upgradeUrl = value; }
        }
    }
}
