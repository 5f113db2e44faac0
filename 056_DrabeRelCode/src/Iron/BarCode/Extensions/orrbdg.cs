/*
 * Carries a machine id, license key and project id under the JSON names in its attributes, and
 * ToString serialises it as compact JSON.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class orrbdg : orrbcs
{
    private string mrakeg;
    private string mrakeh;
    /// <summary>
    /// ProjectId starts as an empty string, so it serialises as "" rather than null unless it is
    /// set to null.
    /// </summary>
    private string mrakei = "";

    [JsonProperty("MachineId")]
    public string tlvmjx
    {
        get
        {
            return mrakeg;
        }
        set
        {
            mrakeg = value;
        }
    }

    [JsonProperty("LicenseKey")]
    public string xpjran
    {
        get
        {
            return mrakeh;
        }
        set
        {
            mrakeh = value;
        }
    }

    [JsonProperty("ProjectId")]
    public string tlvmjy
    {
        get
        {
            return mrakei;
        }
        set
        {
            mrakei = value;
        }
    }

    public override string ToString()
    {
        return JsonConvert.SerializeObject(this);
    }
}
