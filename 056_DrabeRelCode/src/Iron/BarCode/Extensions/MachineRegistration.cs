/*
 * A JSON-mapped link between a machine id, a license key and a project id, with ToString returning
 * compact JSON.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class MachineRegistration : cntibp
    {
        private string machineId;

        [JsonProperty("MachineId")]
        public string MachineId
        {
            get { return machineId; }
            set { machineId = value; }
        }

        private string licenseKey;

        /// <summary>
        /// Serialized as "LicenseKey" despite the property name.
        /// </summary>
        [JsonProperty("LicenseKey")]
        public string wtghqb
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        /// <summary>
        /// Defaults to an empty string, so JSON from an unset registration carries "" rather than
        /// null for ProjectId.
        /// </summary>
        private string projectId = "";

        [JsonProperty("ProjectId")]
        public string ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
