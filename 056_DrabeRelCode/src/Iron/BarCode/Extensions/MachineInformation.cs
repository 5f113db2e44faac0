/*
 * Captures the machine name and OS version when constructed and renders them as JSON through
 * ToString.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

[ApiUsageData("MachineInformation")]
internal class MachineInformation
{
    [JsonProperty("MachineName")] 
    public string MachineName { get; set; }

    [JsonProperty("OSVersion")] 
    public string OSVersion { get; set; }
    public MachineInformation()
    {
        MachineName = Environment.MachineName;
        OSVersion = Environment.OSVersion.ToString();
    }
    public override string ToString()
    {
        return JsonConvert.SerializeObject(this, (Formatting)orrbkn.jcomog(2));
    }
}
