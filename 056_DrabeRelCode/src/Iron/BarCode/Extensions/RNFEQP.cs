/*
 * Holds IP-location data read from JSON with snake_case field names such as "country_code_iso3"
 * and "postal". Two static parsers read either one object or a list, and either one returns null
 * instead of throwing when the JSON is bad. ToString gives a short readable line built from four
 * of the fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;

// ReSharper disable once CheckNamespace

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Each public property has a private backing field, and the JsonProperty names connect them to
    /// the lowercase keys in the JSON.
    /// </summary>
    class rnfeqp
    {
        private string bwrdrm;
        private string bwrdrn;
        private string bwrdro;
        private string bwrdrp;
        private string bwrdrq;
        private string bwrdrr;
        private string bwrdrs;
        private string bwrdrt;
        private string bwrdru;

        /// <summary>
        /// IP
        /// </summary>
        [JsonProperty(PropertyName = "ip")]
        public string fvcgpr { get => bwrdrm; set => bwrdrm = value; }
        
        /// <summary>
        /// Continent Code
        /// </summary>
        [JsonProperty(PropertyName = "continent_code")]
        public string fvcgps { get => bwrdrn; set => bwrdrn = value; }
        
        /// <summary>
        /// Country
        /// </summary>
        [JsonProperty(PropertyName = "country_code_iso3")]
        public string fvcgpt { get => bwrdro; set => bwrdro = value; }
        
        /// <summary>
        /// Country Name
        /// </summary>
        [JsonProperty(PropertyName = "country_name")]
        public string fvcgpu { get => bwrdrp; set => bwrdrp = value; }

        /// <summary>
        /// Region
        /// </summary>
        [JsonProperty(PropertyName = "region_code")]
        public string fvcgpv { get => bwrdrq; set => bwrdrq = value; }
        
        /// <summary>
        /// Region Name
        /// </summary>
        [JsonProperty(PropertyName = "region")]
        public string fvcgpw { get => bwrdrr; set => bwrdrr = value; }
        
        /// <summary>
        /// City
        /// </summary>
        [JsonProperty(PropertyName = "city")]
        public string fvcgpx { get => bwrdrs; set => bwrdrs = value; }

        /// <summary>
        /// Postal Code
        /// </summary>
        [JsonProperty(PropertyName = "postal")]
        public string fvcgpy { get => bwrdrt; set => bwrdrt = value; }
        
        /// <summary>
        /// Time Zone
        /// </summary>
        [JsonProperty(PropertyName = "timezone")]
        public string fvcgpz { get => bwrdru; set => bwrdru = value; }

        public static rnfeqp tijqxj(string xrmirj)
        {
            try
            {
                // Any exception from Newtonsoft.Json returns null. The JSON literal "null" also
                // gives null, so callers cannot tell bad input from a null value.
                return JsonConvert.DeserializeObject<rnfeqp>(xrmirj);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static List<rnfeqp> tijqxk(string xrmirj)
        {
            try
            {
                // Same rule as tijqxj, but the input must be a JSON array. A single object fails
                // and returns null.
                return JsonConvert.DeserializeObject<List<rnfeqp>>(xrmirj);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override string ToString()
        {
            // Joins continent code, country name, region name and city, with single spaces between
            // them. string.Join treats null fields as empty, so a missing region gives "EU Germany
            // Berlin", with two spaces.
            var lines = new List<string> { fvcgps, " ", fvcgpu, " ", fvcgpw, " ", fvcgpx };
            return string.Join("", lines);
        }
    }
}
