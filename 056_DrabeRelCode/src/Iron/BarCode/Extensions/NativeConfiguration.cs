/*
 * Holds one entry of the native manifest JSON, with each property bound by Newtonsoft to the
 * lower-case key named in its attribute.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class NativeConfiguration
{
    private string name;

    /// <summary>
    /// NativeManifestLoader reads this as a prefix of the lower-case architecture name, so it
    /// selects between entries that share a name.
    /// </summary>
    private string version;

    /// <summary>
    /// Array fields start empty and supported starts true, so a key absent from the JSON keeps
    /// those defaults instead of becoming null or false.
    /// </summary>
    private string[] install = new string[0];

    private bool supported = true;

    private string[] runtime = new string[0];

    private string[] verify = new string[0];

    [JsonProperty("name")]
    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    [JsonProperty("version")]
    public string Version
    {
        get
        {
            return version;
        }
        set
        {
            version = value;
        }
    }

    [JsonProperty("install")]
    public string[] Install
    {
        get
        {
            return install;
        }
        set
        {
            install = value;
        }
    }

    [JsonProperty("supported")]
    public bool Supported
    {
        get
        {
            return supported;
        }
        set
        {
            supported = value;
        }
    }

    [JsonProperty("runtime")]
    public string[] Runtime
    {
        get
        {
            return runtime;
        }
        set
        {
            runtime = value;
        }
    }

    [JsonProperty("verify")]
    public string[] Verify
    {
        get
        {
            return verify;
        }
        set
        {
            verify = value;
        }
    }
}
