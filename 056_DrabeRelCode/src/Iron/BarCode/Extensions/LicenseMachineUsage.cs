/*
 * Usage data for a license key, holding the same three limits as LicenseLimits together with the
 * machines counted against them. ParseList turns a JSON array into a list of these records, with
 * each machine deserialized as a LicenseMachine. GetOffset is an unrelated static lookup that maps
 * an integer to a negative offset.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseMachineUsage
    {
        private string licenseKey;

        [JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        private int devLimit;

        [JsonProperty("DevLimit")]
        public int DevLimit
        {
            get { return devLimit; }
            set { devLimit = value; }
        }

        private int projectLimit;

        [JsonProperty("ProjectLimit")]
        public int ProjectLimit
        {
            get { return projectLimit; }
            set { projectLimit = value; }
        }

        private int locationLimit;

        [JsonProperty("LocationLimit")]
        public int LocationLimit
        {
            get { return locationLimit; }
            set { locationLimit = value; }
        }

        /// <summary>
        /// Starts as an empty list, so Machines is not null when a payload omits it. An explicit
        /// "Machines": null assigns null through the setter.
        /// </summary>
        private List<LicenseMachine> machines = new List<LicenseMachine>();

        [JsonProperty("Machines")]
        public List<LicenseMachine> Machines
        {
            get { return machines; }
            set { machines = value; }
        }

        public static List<LicenseMachineUsage> ParseList(string json)
        {
            // The top-level JSON must be an array, or Newtonsoft throws. The text "null" returns
            // null, and a null argument throws ArgumentNullException.
            return JsonConvert.DeserializeObject<List<LicenseMachineUsage>>(json);
        }

        internal static int GetOffset(int value)
        {
            // Subtracts 99 and matches the difference against the listed cases. For example, 99
            // gives -56 and 115 gives -19. Unlisted values, such as 100, fall to the default of
            // -1, which case 7 (value 106) also returns, so a result of -1 cannot tell those
            // apart.
            switch (value - 99)
            {
                case 0:
                    return -56;
                case 2:
                    return -11;
                case 4:
                    return -15;
                case 7:
                    return -1;
                case 9:
                    return -49;
                case 11:
                    return -6;
                case 12:
                    return -18;
                case 13:
                    return -19;
                case 15:
                    return -8;
                case 16:
                    return -21;
                case 18:
                    return -27;
                case 19:
                    return -32;
                case 20:
                    return -17;
                default:
                    return -1;
            }
        }
    }
}
