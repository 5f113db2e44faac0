/*
 * A license validation request that can travel as indented JSON or as a query string. Create fills
 * it from a key, an optional location and build time, and the machine, project and environment
 * values returned by cntibm and cntibv. ToQueryString concatenates separator strings from cntiij
 * with the values in a fixed order. Parse reads such a string back, comparing each key against
 * further cntiij strings.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseValidationRequest : cntibp
    {
        private string licenseKey;

        [JsonProperty("LicenseKey")]
        public string wtghqb
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        private bool onlyValidate;

        [JsonProperty("OnlyValidate")]
        public bool OnlyValidate
        {
            get { return onlyValidate; }
            set { onlyValidate = value; }
        }

        private bool getSubStatus;

        [JsonProperty("GetSubStatus")]
        public bool GetSubStatus
        {
            get { return getSubStatus; }
            set { getSubStatus = value; }
        }

        /// <summary>
        /// Has no JsonProperty attribute, but Newtonsoft still serializes readable public
        /// properties, so ToString calls this getter too.
        /// </summary>
        public string KeySuffix
        {
            get
            {
                // Returns the second segment after splitting on the separator character. A key
                // shaped like A·B·C gives B, and a null key gives "". A non-null key is expected
                // to contain the separator.
                return wtghqb?.Split((char)cntiik.hvdwhi(127))[1] ?? "";
            }
        }

        private string machineId;

        [JsonProperty("MachineId")]
        public string MachineId
        {
            get { return machineId; }
            set { machineId = value; }
        }

        private string projectId;

        [JsonProperty("ProjectId")]
        public string ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        private string location;

        [JsonProperty("Location")]
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        private bool? developmentEnvironmentDetected;

        [JsonProperty("DevelopmentEnvironmentDetected")]
        public bool? DevelopmentEnvironmentDetected
        {
            get { return developmentEnvironmentDetected; }
            set { developmentEnvironmentDetected = value; }
        }

        private DateTime? buildTime;

        [JsonProperty("BuildTime")]
        public DateTime? BuildTime
        {
            get { return buildTime; }
            set { buildTime = value; }
        }

        public static LicenseValidationRequest Create<T>(string licenseKey, string location = null,
            DateTime? buildTime = null)
        {
            // OnlyValidate and GetSubStatus keep their default of false here.
            var request = new LicenseValidationRequest
            {
                wtghqb = licenseKey,
                MachineId = cntibm.hifnqb(),
                ProjectId = cntibm.hifnqd(),
                Location = location,
                BuildTime = buildTime,
                DevelopmentEnvironmentDetected = cntibv.bkvpyf(),
            };
            return request;
        }

        public static LicenseValidationRequest Parse(string query)
        {
            var request = new LicenseValidationRequest();
            // Leading copies of one character are trimmed, then the text is split into pairs on a
            // second character.
            string[] pairs = query.TrimStart((char)cntiik.hvdwhi(560)).Split((char)cntiik.hvdwhi(31));
            foreach (var pair in pairs)
            {
                string[] parts = pair.Split((char)cntiik.hvdwhi(1096));

                // A pair that does not split into exactly two parts is skipped. This covers bare
                // keys and values that themselves contain the splitting character.
                if (parts.Length != 2)
                {
                    continue;
                }

                string key = parts[0];
                string value = parts.Length < 2 ? "" : parts[1];

                if (key == cntiij.hvdwhf(2251))
                {
                    request.wtghqb = value;
                }
                else if (key == cntiij.hvdwhf(2208))
                {
                    // Presence of this key alone sets the flag, whatever its value.
                    request.GetSubStatus = true;
                }
                else if (key == cntiij.hvdwhf(2934))
                {
                    request.MachineId = value;
                }
                else if (key == cntiij.hvdwhf(2880))
                {
                    request.ProjectId = value;
                }
                else if (key == cntiij.hvdwhf(2954))
                {
                    request.Location = value;
                }
                else if (key == cntiij.hvdwhf(2965))
                {
                    // bool.Parse accepts only true or false in any letter case. Other text throws
                    // FormatException and ends the whole parse.
                    request.DevelopmentEnvironmentDetected = bool.Parse(value);
                }
                else if (key == cntiij.hvdwhf(2890))
                {
                    // The value is parsed with the current culture, and an unparseable value
                    // leaves BuildTime null instead of failing.
                    if (DateTime.TryParse(value, out DateTime parsed))
                    {
                        request.BuildTime = parsed;
                    }
                }
            }

            return request;
        }

        public string ToQueryString()
        {
            // string.Concat treats null entries as empty, so unset values leave their separator
            // followed by nothing. A null BuildTime becomes empty because of ?., and a null
            // DevelopmentEnvironmentDetected formats as empty. OnlyValidate and GetSubStatus are
            // not written, so a Parse of this output leaves GetSubStatus false.
            string[] parts = {
                cntiij.hvdwhf(2674),
                wtghqb,
                cntiij.hvdwhf(2686),
                MachineId,
                cntiij.hvdwhf(2634),
                ProjectId,
                cntiij.hvdwhf(2646),
                Location,
                cntiij.hvdwhf(2595),
                BuildTime?.ToString(cntiij.hvdwhf(2607)),
                string.Format(cntiij.hvdwhf(2609), DevelopmentEnvironmentDetected),
            };

            return string.Concat(parts);
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
