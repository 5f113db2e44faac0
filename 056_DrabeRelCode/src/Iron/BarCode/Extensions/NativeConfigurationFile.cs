/*
 * Deserializes the native manifest JSON from disk into its list of configurations, and fails with
 * a plain Exception when the path does not exist.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class NativeConfigurationFile
{
    public static NativeConfigurationFile Load(string path)
    {
        if (!File.Exists(path))
        {
            throw new Exception("Unable to import configuration \"" + path + "\". Resource not found. Does the file exist at the correct file location?");
        }
        string json = File.ReadAllText(path);
        return JsonConvert.DeserializeObject<NativeConfigurationFile>(json);
    }

    [JsonProperty("configurations")]
    public NativeConfiguration[] Configurations
    {
        get
        {
            return configurations;
        }
        set
        {
            configurations = value;
        }
    }

    /// <summary>
    /// Starts empty so a manifest without a configurations key still gives callers an array to
    /// search.
    /// </summary>
    private NativeConfiguration[] configurations = new NativeConfiguration[0];
}
