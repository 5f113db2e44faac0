/*
 * Holds one file's id and title, read from the JSON keys "id" and "title".
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class FileEntry
{
    [JsonProperty("id")] public string Id { get; set; }

    [JsonProperty("title")] public string Title { get; set; }
}
