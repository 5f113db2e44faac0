/*
 * Maps a JSON reply with a nullable SendData number, a message and a location.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class SendDataResponse
{
    [JsonProperty("SendData")] public int? SendData { get; set; }

    [JsonProperty("Message")] public string Message { get; set; }

    [JsonProperty("Location")] public string Location { get; set; }
}
