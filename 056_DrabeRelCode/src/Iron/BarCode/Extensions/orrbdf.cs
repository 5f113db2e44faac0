/*
 * Holds a license status record read from or written as JSON: the key, a status value, three count
 * limits, an upgrade link, whitelist and overuse flags with a reason, and whether an email was
 * sent. Each property only wraps its backing field. Newtonsoft.Json maps each property by the
 * string in its JsonProperty attribute, so those strings, not the C# names, fix the JSON field
 * names. ToString renders the whole object as compact JSON.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class orrbdf : orrbcs
{
    private string tdnruw;
    /// <summary>
    /// Nullable, so JSON that omits Status leaves this null rather than the enum's default value.
    /// </summary>
    private orrbdu? tdnrux;
    /// <summary>
    /// The three limits are nullable ints. Null means the field was absent or null in the JSON,
    /// which is not the same as a limit of zero.
    /// </summary>
    private int? tdnruy;
    private int? tdnruz;
    private int? tdnrva;
    private string tdnrvb;
    /// <summary>
    /// Whitelist, Overuse and EmailSent are tri-state flags that stay null when the JSON doesn't
    /// supply them.
    /// </summary>
    private bool? tdnrvc;
    private string tdnrvd;
    private bool? tdnrve;
    private bool? tdnrvf;

    [JsonProperty("LicenseKey")]
    public string xpjran
    {
        get
        {
            return tdnruw;
        }
        set
        {
            tdnruw = value;
        }
    }

    [JsonProperty("Status")]
    public orrbdu? myrntm
    {
        get
        {
            return tdnrux;
        }
        set
        {
            tdnrux = value;
        }
    }

    [JsonProperty("DevLimit")]
    public int? myrntn
    {
        get
        {
            return tdnruy;
        }
        set
        {
            tdnruy = value;
        }
    }

    [JsonProperty("LocationLimit")]
    public int? myrnto
    {
        get
        {
            return tdnruz;
        }
        set
        {
            tdnruz = value;
        }
    }

    [JsonProperty("ProjectLimit")]
    public int? myrntp
    {
        get
        {
            return tdnrva;
        }
        set
        {
            tdnrva = value;
        }
    }

    [JsonProperty("UpgradeURL")]
    public string myrntq
    {
        get
        {
            return tdnrvb;
        }
        set
        {
            tdnrvb = value;
        }
    }

    [JsonProperty("Whitelist")]
    public bool? myrntr
    {
        get
        {
            return tdnrvc;
        }
        set
        {
            tdnrvc = value;
        }
    }

    [JsonProperty("WhitelistReason")]
    public string myrnts
    {
        get
        {
            return tdnrvd;
        }
        set
        {
            tdnrvd = value;
        }
    }

    [JsonProperty("Overuse")]
    public bool? myrntt
    {
        get
        {
            return tdnrve;
        }
        set
        {
            tdnrve = value;
        }
    }

    [JsonProperty("EmailSent")]
    public bool? myrntu
    {
        get
        {
            return tdnrvf;
        }
        set
        {
            tdnrvf = value;
        }
    }

    public override string ToString()
    {
        // Uses the JsonProperty names, and null fields are written as null because nothing here
        // tells the serializer to omit them.
        return JsonConvert.SerializeObject(this);
    }
}
