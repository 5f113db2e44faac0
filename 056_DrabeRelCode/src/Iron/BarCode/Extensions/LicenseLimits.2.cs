/*
 * Carries a license key with its limits on developers, locations and projects plus an upgrade
 * address, in a shape Json.NET can fill from JSON or write to it. The three limits are plain ints,
 * so a key missing from the JSON leaves its limit at zero rather than marking it absent.
 */
namespace Iron.BarCode.Extensions
{
    internal class LicenseLimits
    {
        string licenseKey;
        int devLimit;
        int locationLimit;
        int projectLimit;
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "DevLimit")]
        public int DevLimit
        {
            get { return devLimit; }
            set { devLimit = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "LocationLimit")]
        public int LocationLimit
        {
            get { return locationLimit; }
            set { locationLimit = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ProjectLimit")]
        public int ProjectLimit
        {
            get { return projectLimit; }
            set { projectLimit = value; }
        }
        /// <summary>
        /// The attribute sets the written JSON key to UpgradeURL while the property is spelled
        /// UpgradeUrl.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "UpgradeURL")]
        public string UpgradeUrl
        {
            get { return upgradeUrl; }
            set { upgradeUrl = value; }
        }
        /// <summary>
        /// Defaults to an empty string, so UpgradeUrl reads as empty rather than null when nothing
        /// sets it.
        /// </summary>
        string upgradeUrl = "";
    }
}
