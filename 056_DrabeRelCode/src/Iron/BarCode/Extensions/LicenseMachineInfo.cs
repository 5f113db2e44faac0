/*
 * Pairs a machine identifier, a license key and a project identifier for JSON exchange, and adds a
 * static table that turns numeric codes into negative result codes. The license key is exposed
 * through the member xvnpsu, as in the other pssbyx types here, while its JSON key stays
 * LicenseKey.
 */
namespace Iron.BarCode.Extensions
{
    internal class LicenseMachineInfo : pssbyx
    {
        string machineId;
        [Newtonsoft.Json.JsonProperty("MachineId")]
        public string MachineId
        {
            get { return machineId; }
            set { machineId = value; }
        }
        string licenseKey;
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string xvnpsu
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }
        /// <summary>
        /// ProjectId defaults to an empty string, so serialization writes an empty value instead of
        /// null when none was set.
        /// </summary>
        string projectId = "";
        [Newtonsoft.Json.JsonProperty("ProjectId")]
        public string ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }
        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        /// <summary>
        /// Translates a code through a fixed switch; for example 112 yields -27 and 115 yields -14.
        /// Unlisted codes such as 113, 114 or 116 fall to the default and yield -1, the same result
        /// as 109, so a caller cannot tell them apart from 109.
        /// </summary>
        internal static int MapCode(int code)
        {
            switch (code)
            {
                case 109:
                    {
                        return -1;
                    }
                case 110:
                    {
                        return -6;
                    }
                case 111:
                    {
                        return -7;
                    }
                case 112:
                    {
                        return -27;
                    }
                case 115:
                    {
                        return -14;
                    }
                case 117:
                    {
                        return -8;
                    }
                default:
                    {
                        return -1;
                    }
            }
        }}}
