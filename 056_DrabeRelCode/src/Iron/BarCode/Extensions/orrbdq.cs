/*
 * Reads license usage data from JSON: ParseList deserializes a JSON array into LicenseUsage
 * objects through Newtonsoft.Json. Each entry carries a key, three numeric limits and a list of
 * LicensedMachine records. The JsonProperty attributes fix the JSON key for each property, so
 * renaming a C# property leaves the binding unchanged. Neither class has logic beyond storing what
 * the deserializer sets.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseUsage
    {
        /// <summary>
        /// Malformed JSON makes JsonConvert throw rather than return an empty list, and the literal
        /// JSON null yields a null list.
        /// </summary>
        public static List<LicenseUsage> ParseList(string json)
        {
            return JsonConvert.DeserializeObject<List<LicenseUsage>>(json);
        }

        #region Nones

        private string lkeypropA;
        [JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return lkeypropA; }
            set { lkeypropA = value; }
        }

        private int lkeypropB;
        [JsonProperty("DevLimit")]
        public int DevLimit
        {
            get { return lkeypropB; }
            set { lkeypropB = value; }
        }

        private int lkeypropC;
        [JsonProperty("ProjectLimit")]
        public int ProjectLimit
        {
            get { return lkeypropC; }
            set { lkeypropC = value; }
        }

        private int lkeypropD;
        [JsonProperty("LocationLimit")]
        public int LocationLimit
        {
            get { return lkeypropD; }
            set { lkeypropD = value; }
        }

        /// <summary>
        /// Starting with an empty list means a payload with no Machines key still gives a non-null
        /// Machines.
        /// </summary>
        private List<LicensedMachine> lkeypropE = new List<LicensedMachine>();
        [JsonProperty("Machines")]
        public List<LicensedMachine> Machines
        {
            get { return lkeypropE; }
            set { lkeypropE = value; }
        }

        #endregion Nones
    }

    internal class LicensedMachine
    {
        #region Nones
        private string lkeypropA;
        [JsonProperty("MachineId")]
        public string MachineId
        {
            get { return lkeypropA; }
            set { lkeypropA = value; }
        }

        private string lkeypropB;
        [JsonProperty("MachineName")]
        public string MachineName
        {
            get { return lkeypropB; }
            set { lkeypropB = value; }
        }
        private string lkeypropC;
        [JsonProperty("IpAddress")]
        public string IpAddress
        {
            get { return lkeypropC; }
            set { lkeypropC = value; }
        }

        private string lkeypropD;
        [JsonProperty("OSVersion")]
        public string OsVersion
        {
            get { return lkeypropD; }
            set { lkeypropD = value; }
        }

        /// <summary>
        /// Nullable, so a missing or null Timestamp stays null instead of becoming the default
        /// DateTimeOffset.
        /// </summary>
        private DateTimeOffset? lkeypropE;
        [JsonProperty("Timestamp")]
        public DateTimeOffset? Timestamp
        {
            get { return lkeypropE; }
            set { lkeypropE = value; }
        }

        private string lkeypropF;
        [JsonProperty("Status")]
        public string Status
        {
            get { return lkeypropF; }
            set { lkeypropF = value; }
        }
        #endregion Nones
    }
}
