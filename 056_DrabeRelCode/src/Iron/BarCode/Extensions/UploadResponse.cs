/*
 * Maps an upload reply: a success flag, the new file's id, the URL to upload to, and an error
 * text.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class UploadResponse
{
    [JsonProperty("ok")]
    public bool Ok { get; set; }

    [JsonProperty("file_id")]
    public string FileId { get; set; }

    [JsonProperty("upload_url")]
    public string UploadUrl { get; set; }

    [JsonProperty("error")]
    public string Error { get; set; }

    /// <summary>
    /// Returns null rather than throwing when the JSON cannot be deserialized.
    /// </summary>
    public static UploadResponse Parse(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<UploadResponse>(json);
        }
        catch (Exception e)
        {
            return null;
        }
    }
}
