/*
 * Gathers a snapshot of the running environment (runtime, OS and processor details, plus machine,
 * project and custom identifiers from helper calls) into a JSON-serializable record through the
 * static Create factory. The parameterless constructor leaves these properties at their defaults.
 * Create fills the environment fields, the key and the package details, but leaves IpAddress,
 * TimeZone and every Key* property empty. ToString renders the whole record as JSON.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

[ApiUsageData("DevSeatData")]
internal class DevSeatData : orrbdz<DevSeatData>
{
    [JsonProperty(PropertyName = "DotnetVersion")]
    public string DotnetVersion { get; set; } = "";

    [JsonProperty(PropertyName = "OsArchitecture")]
    public string OsArchitecture { get; set; } = "";

    [JsonProperty(PropertyName = "ProcessorCount")]
    public int ProcessorCount { get; set; }

    [JsonProperty(PropertyName = "ProcessorArchitecture")]
    public string ProcessorArchitecture { get; set; } = "";

    [JsonProperty(PropertyName = "MachineId")]
    public string MachineId { get; set; } = "";

    [JsonProperty(PropertyName = "IpAddress")]
    public string IpAddress { get; set; } = "";

    [JsonProperty(PropertyName = "ProjectId")]
    public string ProjectId { get; set; } = "";

    [JsonProperty("OsInformation")]
    public string OsInformation { get; set; } = "";

    [JsonProperty("Location")]
    public string Location { get; set; } = "";

    [JsonProperty("TimeZone")]
    public string TimeZone { get; set; } = "";

    [JsonProperty("CustomData")]
    public string CustomData { get; set; } = "";

    [JsonProperty("KeyProducts")]
    public string KeyProducts { get; set; } = "";

    [JsonProperty("KeyCustomer")]
    public string KeyCustomer { get; set; } = "";

    [JsonProperty("KeyOrderId")]
    public string KeyOrderId { get; set; } = "";

    [JsonProperty("KeyLicenseType")]
    public string KeyLicenseType { get; set; } = "";

    [JsonProperty("KeyTypeAndDate")]
    public string KeyTypeAndDate { get; set; } = "";

    public DevSeatData()
    {
    }

    public static DevSeatData Create(string key, orrash packageInfo)
    {
        // Passes a null location, which the full overload stores as an empty string.
        return Create(key, packageInfo, (string?)null);
    }
    public static DevSeatData Create(string key, orrash packageInfo,string? location
    )
    {
        // The version is parsed from the package assembly's full name, and an assembly name that
        // carries no version yields an empty string.
        var data = new DevSeatData { DotnetVersion = RuntimeInformation.FrameworkDescription ?? "", OsArchitecture = RuntimeInformation.OSArchitecture.ToString() ?? "", ProcessorCount = Environment.ProcessorCount, ProcessorArchitecture = RuntimeInformation.ProcessArchitecture.ToString() ?? "", MachineId = orrbcp.fkllpe(), xpjran = key, xpjram = packageInfo.uqotxq, jaxfwx = new System.Reflection.AssemblyName(packageInfo.uqotxo.FullName).Version?.ToString() ?? "", OsInformation = GetOSInformation(), ProjectId = orrbcp.fkllpg(), Location = location ?? "", CustomData = orrbcp.fkllpf() };
        
        return data;
    }

    public override string ToString()
    {
        return JsonConvert.SerializeObject(this, (Formatting)orrbkn.jcomog(2));
    }

    /// <summary>
    /// Falls back to Environment.OSVersion when no OS details come back. Otherwise it picks between
    /// two format strings: the three-value form is used only when the extra detail field is
    /// non-empty, and the two-value form otherwise.
    /// </summary>
    private static string GetOSInformation()
    {
        var osInfo = orrasf.udxdsj();
        if (osInfo == null)
            return Environment.OSVersion.ToString();

        if (!string.IsNullOrEmpty(osInfo.mcsfks))
            return string.Format(orrbkm.jcomod(147), osInfo.mcsfkp, osInfo.mcsfkr, osInfo.mcsfks);
        else
            return string.Format(orrbkm.jcomod(376), osInfo.mcsfkp, osInfo.mcsfkr);
    }
}
