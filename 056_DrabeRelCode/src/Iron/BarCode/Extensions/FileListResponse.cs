/*
 * Maps a JSON reply that has an ok flag, a list of file entries and an error text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class FileListResponse
{
    [JsonProperty("ok")] public bool Ok { get; set; }

    [JsonProperty("files")] public List<FileEntry> Files { get; set; }

    [JsonProperty("error")] public string Error { get; set; }

    /// <summary>
    /// Catches every exception and returns null instead, so callers must check for null before
    /// reading Ok or Files.
    /// </summary>
    public static FileListResponse Parse(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<FileListResponse>(json);
        }
        catch (Exception e)
        {
            return null;
        }
    }
}
