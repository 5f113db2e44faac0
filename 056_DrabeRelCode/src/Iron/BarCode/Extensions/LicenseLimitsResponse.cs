/*
 * Maps a JSON license-limits payload onto a plain object through Newtonsoft.Json, with each
 * property bound to a fixed JSON key by its JsonProperty attribute. The class has no logic beyond
 * storing values: a missing key leaves the key text null and each count at zero.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseLimitsResponse
    {
        #region Nones
        private string lkeypropA;
        [JsonProperty("LicenseKey")]
        public string LicenseKey
        {
            get { return lkeypropA; }
            set { lkeypropA = value; }
        }

        private int lkeypropB;
        [JsonProperty(PropertyName="DevLimit")]
        public int DevLimit
        {
            get { return lkeypropB; }
            set { lkeypropB = value; }
        }

        /// <summary>
        /// Unlike the other fields this one starts as an empty string, so UpgradeUrl reads as ""
        /// rather than null when the JSON has no UpgradeURL key.
        /// </summary>
        private string lkeypropC = "";
        [JsonProperty(PropertyName = "UpgradeURL")]
        public string UpgradeUrl
        {
            get { return lkeypropC; }
            set { lkeypropC = value; }
        }

        private int lkeypropD;
        [JsonProperty(PropertyName = "LocationLimit")]
        public int LocationLimit
        {
            get { return lkeypropD; }
            set { lkeypropD = value; }
        }

        private int lkeypropE;
        [JsonProperty(PropertyName = "ProjectLimit")]
        public int ProjectLimit
        {
            get { return lkeypropE; }
            set { lkeypropE = value; }
        }

        #endregion Nones
    }
}
