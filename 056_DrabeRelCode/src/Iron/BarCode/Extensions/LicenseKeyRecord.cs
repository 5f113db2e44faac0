/*
 * Maps a license key record from JSON: the "LicenseKey" value, a status, device, location and
 * project limits, an upgrade URL, and whitelist, overuse and email-sent flags.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

/// <summary>
/// License key record.
/// </summary>
internal class LicenseKeyRecord :cntibp
{
    [JsonProperty("LicenseKey")] public string wtghqb { get; set; }

    [JsonProperty("Status")] public cnticl? Status { get; set; }

    /// <summary>
    /// Limits are nullable, so a limit the JSON leaves out stays null and is not read as zero.
    /// </summary>
    [JsonProperty("DevLimit")] public int? DevLimit { get; set; }

    [JsonProperty("LocationLimit")] public int? LocationLimit { get; set; }

    [JsonProperty("ProjectLimit")] public int? ProjectLimit { get; set; }

    [JsonProperty("UpgradeURL")] public string UpgradeUrl { get; set; }

    [JsonProperty("Whitelist")] public bool? Whitelist { get; set; }

    [JsonProperty("WhitelistReason")] public string WhitelistReason { get; set; }

    [JsonProperty("Overuse")] public bool? Overuse { get; set; }

    [JsonProperty("EmailSent")] public bool? EmailSent { get; set; }

    /// <summary>
    /// Serializes to compact JSON under the attribute key names.
    /// </summary>
    public override string ToString()
    {
        return JsonConvert.SerializeObject(this);
    }
}
