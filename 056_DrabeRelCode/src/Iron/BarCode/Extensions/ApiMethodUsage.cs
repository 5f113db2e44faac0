/*
 * Records one use of a named API method as a JSON-serializable row with a call count, an optional
 * parameter map, and a package name and version copied into inherited fields. The four-argument
 * constructor runs the three-argument one first, then swaps in the parameters, using an empty map
 * when given null.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

[ApiUsageData("ApiUsageData")]
internal class ApiMethodUsage : orrbdz<ApiMethodUsage>, orrbcm, Azure.Data.Tables.yx
{
    [JsonProperty(PropertyName = "MethodName")]
    public string MethodName { get; set; } = "";
    [JsonProperty(PropertyName = "Count")]
    public int Count { get; set; } = orrbkn.jcomog(2);
    [JsonProperty(PropertyName = "Parameters")] 
    public Dictionary<string, object?> Parameters { get; set; } = new Dictionary<string, object?>();
    public ApiMethodUsage()
    {
        
    }
    public ApiMethodUsage(string key, string methodName, orrash packageInfo) 
    {
        PartitionKey = DateTime.UtcNow.ToString(orrbkm.jcomod(189));
        xpjran = key;
        MethodName = methodName;
        xpjram = packageInfo?.uqotxq ?? "";
        // Without package info the version is empty; otherwise it is parsed from the assembly full
        // name, and a name with no version also gives an empty string.
        jaxfwx = packageInfo != null ? new System.Reflection.AssemblyName(packageInfo.uqotxo.FullName ?? "").Version?.ToString() ?? "" : "";
    }
    public ApiMethodUsage(string key, string methodName, orrash packageInfo, Dictionary<string, object?> parameters) : this(key, methodName, packageInfo)
    {
        Parameters = parameters ?? new Dictionary<string, object?>();
    }
    public bool HasParameters()
    {
        return Parameters?.Any() ?? orrbkn.jcomog(1) != 0;
    }
}
