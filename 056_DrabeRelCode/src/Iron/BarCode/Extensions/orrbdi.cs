/*
 * Holds a license request: the key, two flags, machine and project ids, a location, a
 * development-environment flag and a build time. owtxve builds one from a key, filling the ids and
 * the flag from helper calls. owtxvg writes a line-based text form, and owtxvf parses a line-based
 * text into a new instance. vkwgdr derives a short prefix from the key, using orrbdk to decide
 * which splitting rule applies, and ToString gives indented JSON.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class orrbdi : orrbcs
{
    private string hosqpw;

    private bool hosqpx;

    private bool hosqpy;

    private string hosqpz;

    private string hosqqa;

    private string hosqqb;

    private bool? hosqqc;

    private DateTime? hosqqd;

    [JsonProperty("LicenseKey")]
    public string xpjran
    {
        get
        {
            return hosqpw;
        }
        set
        {
            hosqpw = value;
        }
    }

    [JsonProperty("OnlyValidate")]
    public bool vkwgdp
    {
        get
        {
            return hosqpx;
        }
        set
        {
            hosqpx = value;
        }
    }

    [JsonProperty("GetSubStatus")]
    public bool vkwgdq
    {
        get
        {
            return hosqpy;
        }
        set
        {
            hosqpy = value;
        }
    }

    /// <summary>
    /// Has no JsonProperty attribute, so the JSON includes it under its C# name. It is read-only
    /// and is recomputed from the key on every read.
    /// </summary>
    public string vkwgdr
    {
        get
        {
            if (xpjran == null)
            {
                return "";
            }
            // For keys that orrbdk classes as rsflyd, orrbdn.ojfyhu is tried first. If that fails,
            // the text before the first underscore is trimmed and upper-cased, so " ab_cd" gives
            // "AB".
            if (orrbdk.yctayn(xpjran) == orrbdj.rsflyd)
            {
                orrbdn lic;
                if (!orrbdn.ojfyhu(xpjran, out lic))
                {
                    string[] obj = xpjran.Split('_');
                    return obj[0].Trim().ToUpperInvariant();
                }
                return lic.tgurst;
            }
            // Any other key returns the part before the first hyphen unchanged, so "abc-def" gives
            // "abc", and a key with no hyphen comes back whole.
            return xpjran.Split('-')[0];
        }
    }

    [JsonProperty("MachineId")]
    public string vkwgds
    {
        get
        {
            return hosqpz;
        }
        set
        {
            hosqpz = value;
        }
    }

    [JsonProperty("ProjectId")]
    public string vkwgdt
    {
        get
        {
            return hosqqa;
        }
        set
        {
            hosqqa = value;
        }
    }

    [JsonProperty("Location")]
    public string vkwgdu
    {
        get
        {
            return hosqqb;
        }
        set
        {
            hosqqb = value;
        }
    }

    [JsonProperty("DevelopmentEnvironmentDetected")]
    public bool? vkwgdv
    {
        get
        {
            return hosqqc;
        }
        set
        {
            hosqqc = value;
        }
    }

    [JsonProperty("BuildTime")]
    public DateTime? vkwgdw
    {
        get
        {
            return hosqqd;
        }
        set
        {
            hosqqd = value;
        }
    }

    /// <summary>
    /// Location and build time are optional and stay null when omitted, and both bool flags keep
    /// their default of false.
    /// </summary>
    public static orrbdi owtxve<T>(string ydkdrb, string ydkdrc = null, DateTime? ydkdrd = null)
    {
        return new orrbdi
        {
            xpjran = ydkdrb,
            vkwgds = orrbcp.fkllpe(),
            vkwgdt = orrbcp.fkllpg(),
            vkwgdu = ydkdrc,
            vkwgdw = ydkdrd,
            vkwgdv = orrbcy.sjykct()
        };
    }

    public static orrbdi owtxvf(string ydkdrb)
    {
        orrbdi orrbdi2 = new orrbdi();
        string text = ydkdrb;
        // Strips every leading 'H', then splits the text into lines on '\n'.
        string[] array = text.TrimStart('H').Split('\n');
        string[] array2 = array;
        foreach (string text2 in array2)
        {
            // Each line is a name and a value separated by '\r'. A line that doesn't split into
            // exactly two parts is skipped.
            string[] array3 = text2.Split('\r');
            if (array3.Length != 2)
            {
                continue;
            }
            string text3 = array3[0];
            string text4 = ((array3.Length >= 2) ? array3[1] : "");
            // Names that don't match a case are ignored, and if a name appears twice, the later
            // line wins.
            switch (text3)
            {
            case "LK":
                orrbdi2.xpjran = text4;
                break;
            case "OnlyV%":
                // This line sets vkwgdq to true whatever its value says.
                orrbdi2.vkwgdq = true;
                break;
            case "MachineId":
                orrbdi2.vkwgds = text4;
                break;
            case "ProjectId":
                orrbdi2.vkwgdt = text4;
                break;
            case "Location":
                orrbdi2.vkwgdu = text4;
                break;
            case "DevelopmentEnvironmentDetected":
                // bool.Parse accepts only "true" or "false" (any case, surrounding whitespace
                // allowed), so any other value throws and aborts the whole parse.
                orrbdi2.vkwgdv = bool.Parse(text4);
                break;
            case "BuildTime":
                // A build time that doesn't parse under the current culture is ignored, and the
                // property stays null.
                if (DateTime.TryParse(text4, out var result))
                {
                    orrbdi2.vkwgdw = result;
                }
                break;
            }
        }
        return orrbdi2;
    }

    public string owtxvg()
    {
        // Writes each name immediately followed by its value, with lines joined by '\n' in a fixed
        // order. Null strings become empty, BuildTime uses the round-trip "O" format or is empty
        // when null, and the development flag prints as "True", "False" or nothing. Neither bool
        // flag is written.
        return "LK" + xpjran + "\nMachineId" + vkwgds + "\nProjectId" + vkwgdt + "\nLocation" + vkwgdu + "\nBuildTime" + vkwgdw?.ToString("O") + "\nDevelopmentEnvironmentDetected" + $"{vkwgdv}";
    }

    public override string ToString()
    {
        // Indented JSON, unlike the compact form used by the other record classes.
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }
}
