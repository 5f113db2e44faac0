/*
 * A JSON-mapped record for one machine, the element type of LicenseMachineUsage.Machines.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseMachine
    {
        private string machineId;

        [JsonProperty("MachineId")]
        public string MachineId
        {
            get { return machineId; }
            set { machineId = value; }
        }

        private string machineName;

        [JsonProperty("MachineName")]
        public string MachineName
        {
            get { return machineName; }
            set { machineName = value; }
        }

        private string ipAddress;

        [JsonProperty("IpAddress")]
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        private string osVersion;

        [JsonProperty("OSVersion")]
        public string OSVersion
        {
            get { return osVersion; }
            set { osVersion = value; }
        }

        /// <summary>
        /// Unlike LicenseBlock's timestamp, this one has no default and stays null unless the
        /// payload supplies it.
        /// </summary>
        private DateTimeOffset? timestamp;

        [JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        /// <summary>
        /// Status is free text, and nothing here checks it against a fixed set.
        /// </summary>
        private string status;

        [JsonProperty("Status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
