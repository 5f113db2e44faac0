/*
 * Holds the fields of a license check: the key, flags for validation-only and substatus, and
 * machine, project, location and development-environment details. Create gathers these from helper
 * calls. Parse rebuilds a request from name/value text. ToDescription renders a readable summary,
 * and ToString writes indented JSON. KeyPrefix is derived from the key on each read, and it is
 * serialized too because it is a public getter without JsonIgnore.
 */
namespace Iron.BarCode.Extensions
{
    internal class LicenseValidationRequest : pssbyx
    {
        string licenseKey;
        [Newtonsoft.Json.JsonProperty("LicenseKey")]
        public string xvnpsu
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }
        bool onlyValidate;
        [Newtonsoft.Json.JsonProperty("OnlyValidate")]
        public bool OnlyValidate
        {
            get { return onlyValidate; }
            set { onlyValidate = value; }
        }
        bool getSubStatus;
        [Newtonsoft.Json.JsonProperty("GetSubStatus")]
        public bool GetSubStatus
        {
            get { return getSubStatus; }
            set { getSubStatus = value; }
        }
        /// <summary>
        /// Splits the key on a separator character and returns the part at a fixed index; a null
        /// key gives an empty string, and a key with too few parts makes the indexing throw.
        /// </summary>
        public string KeyPrefix { get => xvnpsu != null ? xvnpsu.Split((char)psscfa.kwbmit(123))[psscfa.kwbmit(1)] : ""; }
        string machineId;
        [Newtonsoft.Json.JsonProperty("MachineId")]
        public string MachineId
        {
            get { return machineId; }
            set { machineId = value; }
        }
        string projectId;
        [Newtonsoft.Json.JsonProperty("ProjectId")]
        public string ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }
        string location;
        [Newtonsoft.Json.JsonProperty("Location")]
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        bool? developmentEnvironmentDetected;
        [Newtonsoft.Json.JsonProperty("DevelopmentEnvironmentDetected")]
        public bool? DevelopmentEnvironmentDetected
        {
            get { return developmentEnvironmentDetected; }
            set { developmentEnvironmentDetected = value; }
        }
        /// <summary>
        /// Takes the key and location from the arguments and the machine id, project id and
        /// development-environment flag from helper calls made at this moment; OnlyValidate and
        /// GetSubStatus keep their default of false.
        /// </summary>
        public static LicenseValidationRequest Create<T>(string licenseKey, string location = null)
        {
            return new LicenseValidationRequest
            {
                xvnpsu = licenseKey,
                MachineId = pssbyu.tpjbid(),
                ProjectId = pssbyu.tpjbif(),
                Location = location,
                DevelopmentEnvironmentDetected = pssbzd.adiiah()
            };
        }
        public static LicenseValidationRequest Parse(string text)
        {
            // Fields not found in the text stay at their defaults: null strings, false flags and a
            // null DevelopmentEnvironmentDetected.
            var result = new LicenseValidationRequest();
            // Trims leading characters of one kind and splits the rest into lines on another
            // character; each line is then split on a third.
            var lines = text.TrimStart((char)psscfa.kwbmit(556)).Split((char)psscfa.kwbmit(30));
            foreach (var line in lines)
            {
                var parts = line.Split((char)psscfa.kwbmit(1091));
                // Only lines that split into exactly the expected number of parts are read; any
                // other line is skipped without error.
                if (parts.Length == psscfa.kwbmit(2))
                {
                    var name = parts[psscfa.kwbmit(1)];
                    var value = parts.Length < psscfa.kwbmit(2) ? "" : parts[psscfa.kwbmit(0)];
                    // Names are compared exactly, case included; unknown names are ignored, and a
                    // name that appears twice lets the later value overwrite the earlier one.
                    if (name == psscez.kwbmiq(2550))
                    {
                        result.xvnpsu = value;
                    }
                    else if (name == psscez.kwbmiq(2539))
                    {
                        result.GetSubStatus = psscfa.kwbmit(0) != 0;
                    }
                    else if (name == psscez.kwbmiq(2432))
                    {
                        result.MachineId = value;
                    }
                    else if (name == psscez.kwbmiq(2407))
                    {
                        result.ProjectId = value;
                    }
                    else if (name == psscez.kwbmiq(2333))
                    {
                        result.Location = value;
                    }
                    else if (name == psscez.kwbmiq(2358))
                    {
                        // Boolean.Parse accepts true or false in any case with surrounding
                        // whitespace, but throws FormatException on anything else, so one bad line
                        // aborts the whole parse.
                        result.DevelopmentEnvironmentDetected = System.Boolean.Parse(value);
                    }
                }
            }
            return result;
        }
        public string ToDescription()
        {
            // Concatenates labelled values in a fixed order; null strings add empty text, and the
            // nullable flag goes through string.Format, where null also formats as empty.
            return psscez.kwbmiq(3799) + xvnpsu + psscez.kwbmiq(3787) +
             MachineId + psscez.kwbmiq(3839) +
              ProjectId + psscez.kwbmiq(3827) +
              Location +
              string.Format(psscez.kwbmiq(3816), DevelopmentEnvironmentDetected);
        }
        public override string ToString()
        {
            // The indented JSON includes KeyPrefix, so serializing a request whose key has too few
            // parts fails inside that getter.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }
    }
}
