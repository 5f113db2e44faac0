/*
 * Describes how one license key is used: its developer, project and location limits and the
 * machines registered against it. ParseList turns a JSON array into a list of these objects, and
 * Json.NET builds each element of the nested Machines array as a LicensedMachine through that
 * type's attributed properties.
 */
namespace Iron.BarCode.Extensions
{
    internal class LicenseUsage
    {
        string licenseKey;
        int devLimit;
        int projectLimit;
        int locationLimit;
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }
        [Newtonsoft.Json.JsonProperty("DevLimit")]
        public int DevLimit
        {
            get { return devLimit; }
            set { devLimit = value; }
        }
        [Newtonsoft.Json.JsonProperty("ProjectLimit")]
        public int ProjectLimit
        {
            get { return projectLimit; }
            set { projectLimit = value; }
        }
        [Newtonsoft.Json.JsonProperty("LocationLimit")]
        public int LocationLimit
        {
            get { return locationLimit; }
            set { locationLimit = value; }
        }
        /// <summary>
        /// Starts as an empty list, so reading Machines on a new object gives no null unless a
        /// setter call or a JSON null replaces it.
        /// </summary>
        System.Collections.Generic.List<Iron.BarCode.Extensions.LicensedMachine> machines = new System.Collections.Generic.List<LicensedMachine>();
        [Newtonsoft.Json.JsonProperty("Machines")]
        public System.Collections.Generic.List<Iron.BarCode.Extensions.LicensedMachine> Machines
        {
            get { return machines; }
            set { machines = value; }
        }
        /// <summary>
        /// Deserializes a JSON array of usage objects; a JSON literal null comes back as null
        /// rather than an empty list, and malformed JSON makes Json.NET throw.
        /// </summary>
        public static System.Collections.Generic.List<Iron.BarCode.Extensions.LicenseUsage> ParseList(string json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<LicenseUsage>>(json);
        }
    }
}
