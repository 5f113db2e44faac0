/*
 * Maps a JSON IP-lookup reply to string fields for the address, continent, country, region, city,
 * postal code and time zone. Parse reads one object and ParseList reads an array.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class IpLocation
{
    [JsonProperty(PropertyName = "ip")] public string Ip { get; set; }

    [JsonProperty(PropertyName = "continent_code")]
    public string ContinentCode { get; set; } //NA: North America

    [JsonProperty(PropertyName = "country_code_iso3")]
    public string CountryCodeIso3 { get; set; } //USA

    [JsonProperty(PropertyName = "country_name")]
    public string CountryName { get; set; } //United States

    [JsonProperty(PropertyName = "region_code")]
    public string RegionCode { get; set; } //CA

    [JsonProperty(PropertyName = "region")] public string Region { get; set; } //California

    [JsonProperty(PropertyName = "city")] public string City { get; set; } //Los Angeles

    [JsonProperty(PropertyName = "postal")]
    public string Postal { get; set; } //90005

    [JsonProperty(PropertyName = "timezone")]
    public string Timezone { get; set; } //America/Los_Angeles

    /// <summary>
    /// A malformed reply or a JSON array fails to deserialize here, and the caught exception
    /// becomes a null result.
    /// </summary>
    public static IpLocation Parse(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<IpLocation>(json);
        }
        catch (Exception e)
        {
            return null;
        }
    }

    /// <summary>
    /// Expects a JSON array; an object or malformed text makes this return null rather than throw.
    /// </summary>
    public static List<IpLocation> ParseList(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<List<IpLocation>>(json);
        }
        catch (Exception e)
        {
            return null;
        }
    }

    /// <summary>
    /// Joins continent code, country name, region and city with commas. A null field leaves an
    /// empty slot, so only ContinentCode "NA" gives "NA, , , ".
    /// </summary>
    public override string ToString()
    {
        return ContinentCode + ", " + CountryName + ", " + Region + ", " + City;
    }
}
