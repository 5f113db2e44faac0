using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Location reply. The snake_case names in JsonProperty must match the service fields.
    /// </summary>
    internal class NomaDataMSGraph
    {
        [JsonProperty(PropertyName = "ip")]
        public string Ip
        {
            get
            {
                return this.ip;
            }
            set
            {
                this.ip = value;
            }
        }
        [JsonProperty(PropertyName = "continent_code")]
        public string ContinentCode
        {
            get
            {
                return this.continentCode;
            }
            set
            {
                this.continentCode = value;
            }
        }
        [JsonProperty(PropertyName = "country_code_iso3")]
        public string CountryCodeIso3
        {
            get
            {
                return this.countryCodeIso3;
            }
            set
            {
                this.countryCodeIso3 = value;
            }
        }
        [JsonProperty(PropertyName = "country_name")]
        public string CountryName
        {
            get
            {
                return this.countryName;
            }
            set
            {
                this.countryName = value;
            }
        }
        [JsonProperty(PropertyName = "region_code")]
        public string RegionCode
        {
            get
            {
                return this.regionCode;
            }
            set
            {
                this.regionCode = value;
            }
        }
        [JsonProperty(PropertyName = "region")]
        public string Region
        {
            get
            {
                return this.region;
            }
            set
            {
                this.region = value;
            }
        }
        [JsonProperty(PropertyName = "city")]
        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }
        [JsonProperty(PropertyName = "postal")]
        public string Postal
        {
            get
            {
                return this.postal;
            }
            set
            {
                this.postal = value;
            }
        }
        [JsonProperty(PropertyName = "timezone")]
        public string Timezone
        {
            get
            {
                return this.timezone;
            }
            set 
            {
                this.timezone = value;
            }
        }
        /// <summary>
        /// Any parse error returns null, so callers must handle null for both bad and empty input.
        /// </summary>
        public static NomaDataMSGraph FromJson(string json)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<NomaDataMSGraph>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same contract as FromJson: on any parse error the whole list is null, not empty.
        /// </summary>
        public static List<NomaDataMSGraph> ListFromJson(string json)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<NomaDataMSGraph>>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Null fields show up as empty text between the separators, e.g. "EU - " + "" gives "EU -
        /// - ...".
        /// </summary>
        public override string ToString()
        {
            return ContinentCode + " - " + CountryName + " - " + Region + " - " + City;
        }

        private string ip;
        private string continentCode;
        private string countryCodeIso3;
        private string countryName;
        private string regionCode;
        private string region;
        private string city;
        private string postal;
        private string timezone;
    }
}
