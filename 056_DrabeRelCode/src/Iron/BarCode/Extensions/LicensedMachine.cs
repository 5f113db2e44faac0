/*
 * Describes one machine listed for a license by name, IP address and status as plain strings
 * mapped to same-named JSON keys; LicenseUsage keeps a list of them, and no value is checked or
 * converted.
 */
namespace Iron.BarCode.Extensions
{
    internal class LicensedMachine
    {
        string machineName;
        [Newtonsoft.Json.JsonProperty("MachineName")]
        public string MachineName
        {
            get { return machineName; }
            set { machineName = value; }
        }
        string ipAddress;
        [Newtonsoft.Json.JsonProperty("IpAddress")]
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }
        string status;
        [Newtonsoft.Json.JsonProperty("Status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
